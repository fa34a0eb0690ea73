/*
 * A base for orders and positions that wraps their market's price subscription. It subscribes
 * through market.SubscriptionManager and uses the market as its entity, so price changes come
 * through in the subclass's own change type TChange. Identity, type, creation time and references
 * are fixed at construction; only subclasses can replace the stop and limit orders.
 */
using System;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Base;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;

namespace FenvaRex.Domain.Models.Base
{
    /// <summary>
    /// Common part of orders and positions: the market they stand on (whose price changes they wrap),
    /// their identity, and their attached stop and limit orders.
    /// </summary>
    internal abstract class OrderBase<TChange> : SubscriptionWrapper<IMarket, PriceChange, TChange>
    {
        /// <summary>
        /// market must not be null, because its SubscriptionManager is read in the base call before
        /// this body runs.
        /// </summary>
        protected OrderBase(IMarket market, OrderV2Type type, long orderId, DateTime createdAt, IOrder stopOrder, IOrder limitOrder,
            string reference, string orderReference, ITaskFactory taskFactory, TimeSpan subscriptionDelay)
            : base(market.SubscriptionManager, taskFactory, subscriptionDelay)
        {
            Market = market;
            Type = type;
            OrderId = orderId;
            CreatedAt = createdAt;
            StopOrder = stopOrder;
            LimitOrder = limitOrder;
            Reference = reference;
            OrderReference = orderReference;
        }

        public IMarket Market { get; }

        protected override IMarket Entity => Market;

        public OrderV2Type Type { get; }

        public DateTime CreatedAt { get; }

        public long OrderId { get; }

        public IOrder StopOrder { get; protected set; }

        public IOrder LimitOrder { get; protected set; }

        public string Reference { get; }

        public string OrderReference { get; }

        public StopLossType GetStopLossType()
        {
            // Guaranteed is checked first, so a guaranteed stop that also has a trailing distance
            // still reports Guaranteed.
            if (StopOrder?.IsGuaranteed == true)
                return StopLossType.Guaranteed;
            // With no stop order the trailing distance reads as null, so the result is Regular.
            return StopOrder?.TrailingDistance != null ? StopLossType.Trailing : StopLossType.Regular;
        }

        /// <summary>
        /// Null when there is no stop order or the stop order has no trigger price.
        /// </summary>
        public decimal? GetPrice() => StopOrder?.TriggerPrice?.Value;

        public decimal? GetTrailingPoints() => StopOrder?.TrailingDistance?.Value;
    }
}
