/*
 * State of one order as returned by the DMA calls: alone in DMAOrderResponseDTO, in a list in
 * DMAOrdersResponseDTO, or inside a cancel response. It echoes the order's fields with the same
 * buySell and orderQty wire names as DMAOrder, and adds status, execution type and fill
 * quantities.
 */
using System;
using System.Runtime.Serialization;

using SOLRIRO.FenvaRex.Endpoints.DMA.Enums;

namespace SOLRIRO.FenvaRex.Endpoints.DMA.DTO
{
    [DataContract]
    public class ExecutionReport
    {
        [DataMember]
        public int TradingAccountId { get; set; }

        [DataMember]
        public string ClientOrderId { get; set; }

        [DataMember]
        public string OrderId { get; set; }

        [DataMember]
        public OrderStatus OrderStatus { get; set; }

        [DataMember]
        public ExecType ExecType { get; set; }

        /// <summary>
        /// A plain int with no enum behind it, unlike OrderStatus and ExecType.
        /// </summary>
        [DataMember]
        public int OrderRejectReason { get; set; }

        [DataMember]
        public int MarketId { get; set; }

        [DataMember]
        public string Symbol { get; set; }

        [DataMember(Name = "buySell")]
        public Direction Direction { get; set; }

        [DataMember]
        public OrderType OrderType { get; set; }

        [DataMember(Name = "orderQty")]
        public decimal OrderQuantity { get; set; }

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

        /// <summary>
        /// The fill fields lastQty, cumulativeQty and leavesQty are renamed on the wire like
        /// orderQty, and unlike Price and StopPrice they are not nullable, so a value missing from
        /// the payload stays at zero.
        /// </summary>
        [DataMember(Name = "lastQty")]
        public decimal LastQuantity { get; set; }

        [DataMember]
        public decimal LastPrice { get; set; }

        [DataMember]
        public decimal AveragePrice { get; set; }

        [DataMember(Name = "cumulativeQty")]
        public decimal CumulativeQuantity { get; set; }

        [DataMember(Name = "leavesQty")]
        public decimal LeavesQuantity { get; set; }

        [DataMember]
        public string Text { get; set; }

        [DataMember]
        public int? PositionMethodId { get; set; }

        [DataMember]
        public DateTime TransactionDateTime { get; set; }
    }
}
