/*
 * Body for the cancel call: ClientOrderId names the order to cancel, CancelClientOrderId names the
 * cancel request itself, and MarketId is optional.
 */
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.DMA.DTO.Request
{
    [DataContract]
    public class DMACancelOrderRequestDTO
    {
        [DataMember]
        public int TradingAccountId { get; set; }

        [DataMember]
        public string CancelClientOrderId { get; set; }

        [DataMember]
        public string ClientOrderId { get; set; }

        [DataMember]
        public int? MarketId { get; set; }
    }
}
