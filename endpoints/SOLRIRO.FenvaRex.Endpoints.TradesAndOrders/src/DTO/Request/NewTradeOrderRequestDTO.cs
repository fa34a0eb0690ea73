/*
 * Request body for a new trade order, taken by PlaceTrade and SimulateTrade and extended by the
 * update request. QuoteId, PositionMethodId, PriceTolerance and IsVwap are nullable and can be
 * left unset. The other value-type members always serialize, as 0 or false when not assigned.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response;

namespace SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request
{
    [DataContract]
    public class NewTradeOrderRequestDTO
    {
        [DataMember]
        public int MarketId { get; set; }

        [DataMember]
        public string Currency { get; set; }

        [DataMember]
        public bool AutoRollover { get; set; }

        [DataMember]
        public string Direction { get; set; }

        [DataMember]
        public decimal Quantity { get; set; }

        [DataMember]
        public int? QuoteId { get; set; }

        [DataMember]
        public int? PositionMethodId { get; set; }

        [DataMember]
        public decimal BidPrice { get; set; }

        [DataMember]
        public decimal OfferPrice { get; set; }

        [DataMember]
        public string AuditId { get; set; }

        [DataMember]
        public int TradingAccountId { get; set; }

        [DataMember]
        public List<ApiIfDoneDTO> IfDone { get; set; }

        /// <summary>
        /// Ids given as an int array; null and an empty array are different values once serialized.
        /// </summary>
        [DataMember]
        public int[] Close { get; set; }

        [DataMember]
        public string Reference { get; set; }

        /// <summary>
        /// Non-nullable, so an unset profile is sent as 0.
        /// </summary>
        [DataMember]
        public int AllocationProfileId { get; set; }

        [DataMember]
        public string OrderReference { get; set; }

        [DataMember]
        public string Source { get; set; }

        [DataMember]
        public int? PriceTolerance { get; set; }

        [DataMember]
        public bool? IsVwap { get; set; }
    }
}
