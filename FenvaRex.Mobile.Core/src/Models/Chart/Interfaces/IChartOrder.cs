using System;
using FenvaRex.Domain.Enums;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;
using OrderStatus = FenvaRex.Domain.Enums.OrderStatus;

namespace FenvaRex.Mobile.Core.Models.Chart.Interfaces
{
    /// <summary>
    /// An order as the chart draws it; a stop or limit attached to a position or an order names
    /// that transaction as its parent.
    /// </summary>
    public interface IChartOrder
    {
        OrderId Id { get; }
        OrderId StopOrderId { get; }
        OrderId LimitOrderId { get; }
        OrderId ParentOrderId { get; }
        int MarketId { get; }
        string MarketName { get; }
        decimal Quantity { get; }
        Direction Direction { get; }
        decimal Price { get; }
        OrderV2Type? Type { get; }
        Guid? TransactionId { get; }
        OrderStatus? Status { get; }

        /// <summary>
        /// Whether the order is internal to the platform (none is unless set so).
        /// </summary>
        bool IsInternal { get; }
    }
}
