/*
 * Wrapper posted by NewOrder: an integer order strategy plus the DMAOrder itself.
 */
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.DMA.DTO.Request
{
    [DataContract]
    public class DMAOrderRequestDTO
    {
        [DataMember]
        public int OrderStrategy { get; set; }

        [DataMember]
        public DMAOrder Order { get; set; }
    }
}
