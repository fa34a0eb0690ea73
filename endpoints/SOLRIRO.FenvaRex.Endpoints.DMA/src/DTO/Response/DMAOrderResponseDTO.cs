/*
 * Reply to NewOrder and GetOrder, holding one execution report besides the base status fields.
 */
using System.Runtime.Serialization;

using SOLRIRO.FenvaRex.Endpoints.DMA.DTO;

namespace SOLRIRO.FenvaRex.Endpoints.DMA.DTO.Response
{
    [DataContract]
    public class DMAOrderResponseDTO : DMAResponseBase
    {
        [DataMember]
        public ExecutionReport ExecutionReport { get; set; }
    }
}
