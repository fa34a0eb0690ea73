/*
 * Order body for the new-order call, carried in DMAOrderRequestDTO.Order; each property is a data
 * member, and the enum properties serialize through their own string converters.
 */
using System;
using System.Runtime.Serialization;

using SOLRIRO.FenvaRex.Endpoints.DMA.Enums;

namespace SOLRIRO.FenvaRex.Endpoints.DMA.DTO
{
    [DataContract]
    public class DMAOrder
    {
        [DataMember]
        public int TradingAccountId { get; set; }

        [DataMember]
        public string ClientOrderId { get; set; }

        [DataMember]
        public int MarketId { get; set; }

        /// <summary>
        /// Sent under the name buySell rather than the property name, so renaming the property does
        /// not change the payload.
        /// </summary>
        [DataMember(Name = "buySell")]
        public Direction Direction { get; set; }

        [DataMember]
        public OrderType OrderType { get; set; }

        /// <summary>
        /// Sent as orderQty, the same wire name ExecutionReport uses for OrderQuantity.
        /// </summary>
        [DataMember(Name = "orderQty")]
        public decimal Quantity { get; set; }

        [DataMember]
        public decimal? Price { get; set; }

        [DataMember]
        public decimal? StopPrice { get; set; }

        [DataMember]
        public TimeInForce TimeInForce { get; set; }

        [DataMember]
        public DateTime? ExpireDateTime { get; set; }

        [DataMember]
        public long? ExpireTimeMs { get; set; } = null;

        [DataMember]
        public DateTime TransactionDateTime { get; set; }

        [DataMember]
        public int? PositionMethodId { get; set; }
    }
}
