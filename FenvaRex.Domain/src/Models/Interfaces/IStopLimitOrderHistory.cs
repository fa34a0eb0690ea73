/*
 * Describes one historic stop or limit order as read-only values: creation and change times, type,
 * direction, quantities, prices, status, applicability and direct-market-access state. The two
 * aliases make OrderStatus and OrderApplicability resolve to the domain enums, whatever the other
 * imported namespaces hold.
 */
namespace FenvaRex.Domain.Models.Interfaces
{
    using FenvaRex.Domain.Enums;
    using FenvaRex.Domain.Models.Enums;
    using System;
    using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;
    using OrderStatus = FenvaRex.Domain.Enums.OrderStatus;
    using OrderApplicability = FenvaRex.Domain.Enums.OrderApplicability;

    public interface IStopLimitOrderHistory : IKnockoutTransactionHolder, IMarketHolder
    {
        DateTime? CreatedDateTimeUtc { get; }
        OrderV2Type OrderType { get; }
        Direction OrderDirection { get; }
        decimal? OriginalQuantity { get; }
        decimal? Price { get; }
        OrderStatus OrderStatus { get; }
        decimal? TriggerPrice { get; }
        DateTime? LastChangedDateTimeUtc { get; }
        OrderApplicability Applicability { get; }
        string OrderId { get; }
        /// <summary>
        /// The only settable member, so the trading account can be assigned after the item is
        /// built.
        /// </summary>
        int TradingAccountId { get; set; }
        string Currency { get; }
        AccountType UnderlyingAccountType { get; }
        bool IsDMAOrder { get; }
        DMAOrderStatus DMAOrderStatus { get; }
        decimal? Quantity { get; }
        decimal? FillLevel { get; }

        /// <summary>
        /// Takes only the changing parts of the order: quantity, trigger, fill level, status and
        /// applicability. Other members have no update path here.
        /// </summary>
        void UpdateItem(decimal? originalQuantity, decimal? triggerPrice, decimal? fillLevel, OrderStatus status, OrderApplicability applicability);
    }
}
