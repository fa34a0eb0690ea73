/*
 * Status fields inherited by the three DMA response types: a success flag, a numeric reason and
 * its description.
 */
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.DMA.DTO.Response
{
    [DataContract]
    public class DMAResponseBase
    {
        [DataMember]
        public bool Success { get; set; }

        [DataMember]
        public int StatusReasonId { get; set; }

        [DataMember]
        public string StatusReasonDescription { get; set; }
    }
}
