/*
 * An immutable chart order built from an order's fields. The parent id, parent type and internal
 * flag can be set only in an object initializer, which is how ChartExtensions.ToChartOrder places
 * a stop or limit under its transaction.
 */
using System;
using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Models.Chart.Interfaces;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;
using OrderStatus = FenvaRex.Domain.Enums.OrderStatus;

namespace FenvaRex.Mobile.Core.Models.Chart
{
    public class ChartOrder : IChartOrder
    {
        /// <summary>
        /// Only the long id is wrapped here. stopOrderId and limitOrderId are stored as passed and
        /// may be null, which is what ToChartOrder passes.
        /// </summary>
        public ChartOrder(long orderId, OrderId stopOrderId, OrderId limitOrderId, int marketId, string marketName,
            decimal quantity, Direction direction, decimal price, OrderV2Type? type, Guid? transactionId, OrderStatus? status)
        {
            Id = new OrderId(orderId);
            StopOrderId = stopOrderId;
            LimitOrderId = limitOrderId;
            MarketId = marketId;
            MarketName = marketName;
            Quantity = quantity;
            Direction = direction;
            // This is 0 when the source order had no trigger price, and IsChartPriceValid rejects
            // that.
            Price = price;
            Type = type;
            TransactionId = transactionId;
            Status = status;
        }

        public OrderId Id { get; }
        public OrderId StopOrderId { get; }
        public OrderId LimitOrderId { get; }
        public OrderId ParentOrderId { get; init; }
        public OrderV2Type? ParentOrderType { get; init; }
        public int MarketId { get; }
        public string MarketName { get; }
        public decimal Quantity { get; }
        public Direction Direction { get; }
        public decimal Price { get; }
        public OrderV2Type? Type { get; }
        public Guid? TransactionId { get; }
        public OrderStatus? Status { get; }
        /// <summary>
        /// This stays false unless an initializer sets it.
        /// </summary>
        public bool IsInternal { get; init; }
    }
}
