/*
 * Request body for cancelling an order, identified by OrderId together with its trading account
 * and market, plus a free-text Reference.
 */
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request
{
    [DataContract]
    public class CancelOrderRequestDTO
    {
        [DataMember]
        public int OrderId { get; set; }

        [DataMember]
        public int TradingAccountId { get; set; }

        [DataMember]
        public int MarketId { get; set; }

        [DataMember]
        public string Reference { get; set; }
    }
}
