/*
 * Models a working order on a market and turns each incoming price change into a distance
 * snapshot. The base class delivers PriceChange events to InvokeBaseChange, which reads the market
 * price for the order's own direction, formats it through the injected factory, measures how far
 * the trigger price is from it with the distance calculator, and stores the result in LastValue
 * before notifying. Trigger price, quantities and status change only through UpdateOrder, which
 * merges its non-null arguments, so the next price tick measures against the updated trigger
 * price. Clone gives a shallow copy that shares the same market and formatted values.
 */
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Base;
using System;

namespace FenvaRex.Domain.Models
{
    using FenvaRex.Domain.Interfaces;
    using FenvaRex.Domain.Models.Interfaces;
    using FenvaRex.Domain.Models.Subscriptions.Base;
    using FenvaRex.Domain.Extensions;
    using System.Runtime.CompilerServices;
    using FenvaRex.Domain.Calculators.Interfaces;
    using FenvaRex.Domain.Factories.Interfaces;
    using FenvaRex.Domain.Values;
    using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;
    using OrderStatus = FenvaRex.Domain.Enums.OrderStatus;
    using OrderApplicability = FenvaRex.Domain.Enums.OrderApplicability;
    using PositionMethod = FenvaRex.Domain.Enums.PositionMethod;

    /// <summary>
    /// An order whose base class publishes distance changes together with market status.
    /// </summary>
    class Order : OrderBase<DistanceChangeWithMarketStatus>, IOrder
    {
        /// <summary>
        /// Write-only: callers can assign the underlying direction but can never read it from this
        /// type.
        /// </summary>
        private Direction _underlyingDirection;
        /// <summary>
        /// Read by InvokeBaseChange to pick which side of the market price the order is measured
        /// against.
        /// </summary>
        private Direction _direction;
        private Guid? _transactionId;
        /// <summary>
        /// Formats raw market prices using the market's decimal places and fractional pip index.
        /// </summary>
        private readonly IFormattedDecimalFactory _formattedDecimalFactory;
        /// <summary>
        /// Measures the gap between the trigger price and a current price.
        /// </summary>
        private readonly IDistanceAwayCalculator _distanceAwayCalculator;

        public Order(IMarket market, OrderStatus? orderStatus, OrderV2Type type, long orderId, IFormattedDecimal quantity,
            IFormattedDecimal triggerPrice, decimal? underlyingTriggerPrice, Direction direction, bool isAssociated, bool isGuaranteed,
            DateTime createdAt, IFormattedDecimal trailingDistance, OrderApplicability applicability, DateTime? expiryDateTimeUtc,
            PositionMethod? positionMethod, IOrder stopOrder, IOrder limitOrder, string reference, string orderReference,
            Guid? transactionId, IFormattedDecimal originalQuantity, IFormattedDecimalFactory formattedDecimalFactory,
            IDistanceAwayCalculator distanceAwayCalculator, ITaskFactory taskFactory, TimeSpan subscriptionDelay)
            : base(market, type, orderId, createdAt, stopOrder, limitOrder, reference, orderReference, taskFactory, subscriptionDelay)
        {
            OrderStatus = orderStatus;
            Quantity = quantity;
            TriggerPrice = triggerPrice;
            UnderlyingTriggerPrice = underlyingTriggerPrice;
            _direction = direction;
            // No separate underlying direction is passed in, so it starts equal to the order
            // direction and differs only once the setter assigns another value.
            _underlyingDirection = direction;
            IsAssociated = isAssociated;
            IsGuaranteed = isGuaranteed;
            TrailingDistance = trailingDistance;
            Applicability = applicability;
            ExpiryDateTimeUtc = expiryDateTimeUtc;
            PositionMethod = positionMethod;
            _transactionId = transactionId;
            OriginalQuantity = originalQuantity;
            _formattedDecimalFactory = formattedDecimalFactory;
            _distanceAwayCalculator = distanceAwayCalculator;
        }

        public decimal? UnderlyingTriggerPrice { get; }
        public bool IsAssociated { get; }
        public bool IsGuaranteed { get; }
        public IFormattedDecimal TrailingDistance { get; }
        public OrderApplicability Applicability { get; }
        public DateTime? ExpiryDateTimeUtc { get; }
        public PositionMethod? PositionMethod { get; }
        /// <summary>
        /// Commission and Tax are not set by the constructor, so they stay null until assigned from
        /// outside.
        /// </summary>
        public Money? Commission { get; set; }
        public Money? Tax { get; set; }

        public Direction UnderlyingDirection
        {
            get => _underlyingDirection;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _underlyingDirection = value;
            }
        }
        public Direction Direction
        {
            get => _direction;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _direction = value;
            }
        }
        public IFormattedDecimal Quantity { get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set; }
        public OrderStatus? OrderStatus { get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set; }
        public IFormattedDecimal TriggerPrice { get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set; }
        public IFormattedDecimal OriginalQuantity { get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set; }
        /// <summary>
        /// Write-only and nullable, so an order may have no transaction id, and it cannot be read
        /// back from here.
        /// </summary>
        public Nullable<Guid> TransactionId { 
            get => _transactionId;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _transactionId = value;
            }
        }

        public IFormattedDecimal GetCurrentPrice(decimal price)
        {
            // The market's precision settings are read on each call rather than stored, so any
            // change to them shows in the next formatted price.
            return _formattedDecimalFactory.CreatePrice(price, Market.PriceDecimalPlaces, Market.FractionalPipSuperscriptIndex);
        }

        public IFormattedDecimal CalculateDistance(decimal price)
        {
            // Reads TriggerPrice.Value, so a null TriggerPrice throws here; the trigger price is
            // passed first and the market price second.
            return _distanceAwayCalculator.CalculateDistanceAwayInPointsOrPips(TriggerPrice.Value, price);
        }

        public IOrder Clone()
        {
            // MemberwiseClone copies fields shallowly, so the clone shares Market, the formatted
            // values and the injected services with this order, while a later UpdateOrder on one
            // leaves the other's properties unchanged.
            return (IOrder)MemberwiseClone();
        }

        public bool IsSubscriptionEquivalent(IOrder entity)
        {
            // Two orders count as the same subscription when their OrderId matches, whatever their
            // prices, quantities or status; null never matches.
            return entity != null && entity.OrderId == OrderId;
        }

        /// <summary>
        /// Every argument defaults to null, so callers pass only the values they want to change.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateOrder(IFormattedDecimal triggerPrice = null, IFormattedDecimal quantity = null, IFormattedDecimal originalQuantity = null, OrderStatus? orderStatus = null)
        {
            // A null argument keeps the current value, so these properties can be changed but not
            // cleared here; for example UpdateOrder(quantity: q) replaces only Quantity.
            TriggerPrice = triggerPrice ?? TriggerPrice;
            Quantity = quantity ?? Quantity;
            OriginalQuantity = originalQuantity ?? OriginalQuantity;
            // OrderStatus is nullable, yet passing null keeps the old status, so an existing
            // status cannot be reset to null through this method.
            OrderStatus = orderStatus ?? OrderStatus;
        }

        /// <summary>
        /// Overrides the base handler that receives each PriceChange for this order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void InvokeBaseChange(object sender, PriceChange priceChange)
        {
            // The order is priced on its own side of the market, unlike a position, which reads
            // the opposite side to find its closing price.
            var price = Market.GetPriceForDirection(Direction);
            // A new snapshot object replaces LastValue on every price change, so an earlier
            // snapshot held by a listener is not altered.
            LastValue = new DistanceChangeWithMarketStatus
            {
                CurrentPrice = GetCurrentPrice(price),
                PriceMoved = Market.MarketPrice.GetPriceMoved(Direction),
                Distance = CalculateDistance(price),
                MarketStatusSummary = Market.MarketPrice.MarketStatusSummary
            };
            // Raised only after LastValue holds the complete snapshot.
            InvokeWrappedValueChange();
        }
    }
}
