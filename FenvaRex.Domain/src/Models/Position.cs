/*
 * Models an open position and keeps a profit-and-loss snapshot in LastValue. Each PriceChange
 * delivered by the base class reaches InvokeBaseChange, which calls UpdateProfitAndLoss: it prices
 * the position at the opposite side of the market, asks the P&L calculator for the result at that
 * price and at that price shifted by the stored bid or offer adjustment, and raises the change. A
 * TradeMarginChange can instead supply converted open trade equity and margin, carrying other
 * fields over from the previous snapshot. SetAdjustmentsFromQuote and UpdatePosition only store
 * state, and their effect shows at the next P&L recalculation.
 */
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.ChangesNotifications.Interfaces;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Base;
using FenvaRex.Domain.Values;

namespace FenvaRex.Domain.Models
{
    using FenvaRex.Domain.Interfaces;
    using FenvaRex.Domain.Models.Interfaces;
    using FenvaRex.Domain.Models.Subscriptions.Base;
    using FenvaRex.Domain.Extensions;
    using System.Runtime.CompilerServices;
    using FenvaRex.Domain.Calculators.Interfaces;
    using FenvaRex.Domain.Factories.Interfaces;
    using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;
    using PositionMethod = FenvaRex.Domain.Enums.PositionMethod;

    /// <summary>
    /// Sealed and internal, so it cannot be subclassed and is visible only inside this assembly;
    /// changes are published as IPositionChange.
    /// </summary>
    internal sealed class Position : OrderBase<IPositionChange>, IPosition
    {
        private Direction _underlyingDirection;
        private Direction _direction;
        private bool _isCloseable;
        private bool _isPartiallyCloseable;
        /// <summary>
        /// Copied from the market at construction and replaceable through MarketName without
        /// touching Market itself.
        /// </summary>
        private string _marketName;
        /// <summary>
        /// Both adjustments start at zero, so until SetAdjustmentsFromQuote is called
        /// QuoteProfitAndLoss is computed at the same price as ProfitAndLoss.
        /// </summary>
        private decimal _bidAdjustment;
        private decimal _offerAdjustment;
        /// <summary>
        /// Receives the whole position along with a price, so its result reflects this position's
        /// state at the moment of the call.
        /// </summary>
        private readonly IPnLCalculator _pnLCalculator;
        private readonly IMoneyFactory _moneyFactory;
        private readonly IFormattedDecimalFactory _formattedDecimalFactory;

        public Position(IMarket market, OrderV2Type type, long orderId, IFormattedDecimal quantity, IFormattedDecimal underlyingPrice,
            IFormattedDecimal openPrice, Direction underlyingDirection, Direction direction, DateTime createdAt, IOrder stopOrder,
            IOrder limitOrder, bool autoRollover, PositionMethod positionMethod, string reference, string orderReference,
            decimal? knockoutLevel, IFormattedDecimal bookCost, IPnLCalculator pnLCalculator, IMoneyFactory moneyFactory,
            IFormattedDecimalFactory formattedDecimalFactory, ITaskFactory taskFactory, TimeSpan subscriptionDelay)
            : base(market, type, orderId, createdAt, stopOrder, limitOrder, reference, orderReference, taskFactory, subscriptionDelay)
        {
            Quantity = quantity;
            UnderlyingPrice = underlyingPrice;
            OpenPrice = openPrice;
            _underlyingDirection = underlyingDirection;
            _direction = direction;
            AutoRollover = autoRollover;
            PositionMethod = positionMethod;
            KnockoutLevel = knockoutLevel;
            // The formatted knockout level exists only when a level is given, otherwise it is
            // null, and it uses the market's knockout precision rather than its price precision.
            KnockoutLevelFormatted = knockoutLevel.HasValue
                ? formattedDecimalFactory.Create(knockoutLevel, market.KnockoutLevelDecimalPlaces) : null;
            BookCost = bookCost;
            _pnLCalculator = pnLCalculator;
            _moneyFactory = moneyFactory;
            _formattedDecimalFactory = formattedDecimalFactory;
            _marketName = market.Name;
        }

        public bool AutoRollover { get; }
        public PositionMethod PositionMethod { get; }
        public decimal? KnockoutLevel { get; }
        public IFormattedDecimal KnockoutLevelFormatted { get; }
        public IFormattedDecimal BookCost { get; }

        /// <summary>
        /// The price the position closes at: a buy closes at the sell price, a sell at the buy price.
        /// </summary>
        private decimal GetClosingPrice() =>
            Market.GetPriceForDirection(Direction == Direction.Buy ? Direction.Sell : Direction.Buy);

        public IPosition Clone()
        {
            // Shallow copy: the clone shares Market, the calculators and the current LastValue
            // snapshot, but later field assignments on one do not reach the other.
            return (IPosition)MemberwiseClone();
        }

        public bool IsSubscriptionEquivalent(IPosition entity)
        {
            // Two positions count as the same subscription when their OrderId matches, whatever
            // their quantity or prices; null never matches.
            return entity != null && entity.OrderId == OrderId;
        }

        public IFormattedDecimal GetCurrentPrice(decimal price)
        {
            return _formattedDecimalFactory.CreatePrice(price, Market.PriceDecimalPlaces, Market.FractionalPipSuperscriptIndex);
        }

        public Money CalculateProfitAndLoss(decimal currentPrice)
        {
            // Takes a raw decimal, not the formatted price, and delegates entirely to the injected
            // calculator.
            return _pnLCalculator.Calculate(this, currentPrice);
        }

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
        public IFormattedDecimal UnderlyingPrice { get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set; }
        public IFormattedDecimal OpenPrice { get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set; }
        /// <summary>
        /// Write-only, like IsPartiallyCloseable and MarketName below, so these flags are set from
        /// outside but not read through this class.
        /// </summary>
        public bool IsCloseable { 
            get => _isCloseable;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _isCloseable = value;
            }
        }
        public bool IsPartiallyCloseable {
            get => _isPartiallyCloseable;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _isPartiallyCloseable = value;
            }
        }
        public string MarketName {
            get => _marketName;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _marketName = value;
            }
        }

        /// <summary>
        /// Defaults to raising the change event; pass false to skip raising it for this call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateProfitAndLoss(bool raiseChangeEvent = true)
        {
            // For a buy position this is the sell-side price and for a sell the buy-side price,
            // the level at which the position would be closed.
            var closingPrice = GetClosingPrice();
            // A buy uses the bid adjustment and a sell the offer adjustment. For example a buy
            // with closing price 100.50 and bid adjustment 0.02 gets ProfitAndLoss at 100.50 and
            // QuoteProfitAndLoss at 100.52.
            var adjustment = Direction == Direction.Buy ? _bidAdjustment : _offerAdjustment;
            // Margin is not derived from prices here; the previous snapshot's margin is carried
            // over, or the default when no snapshot exists yet.
            LastValue = new PositionChange
            {
                CurrentPrice = _formattedDecimalFactory.CreatePrice(closingPrice, Market.PriceDecimalPlaces, Market.FractionalPipSuperscriptIndex),
                PriceMoved = Market.MarketPrice.GetPriceMoved(Direction == Direction.Buy ? Direction.Sell : Direction.Buy),
                ProfitAndLoss = CalculateProfitAndLoss(closingPrice),
                QuoteProfitAndLoss = CalculateProfitAndLoss(closingPrice + adjustment),
                Margin = LastValue?.Margin ?? default,
                MarketStatusSummary = Market.MarketPrice.MarketStatusSummary
            };
            // With false the snapshot is still replaced, and only the notification is skipped.
            if (raiseChangeEvent)
                InvokeWrappedValueChange();
        }
        /// <summary>
        /// Overload that takes its input from a TradeMarginChange instead of the current prices.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateProfitAndLoss(TradeMarginChange tradeMarginChange)
        {
            // CurrentPrice and PriceMoved are not set in this initializer, so this snapshot leaves
            // them at their defaults, while QuoteProfitAndLoss and MarketStatusSummary are carried
            // over from the previous snapshot.
            LastValue = new PositionChange
            {
                ProfitAndLoss = _moneyFactory.Create(tradeMarginChange.OTEConverted, tradeMarginChange.OTEConvertedCurrencyId),
                QuoteProfitAndLoss = LastValue?.QuoteProfitAndLoss ?? default,
                Margin = _moneyFactory.Create(tradeMarginChange.MarginRequirementConverted, tradeMarginChange.MarginRequirementConvertedCurrencyId),
                MarketStatusSummary = LastValue?.MarketStatusSummary ?? default
            };
            // Raised unconditionally, unlike the price-based overload, which can skip it.
            InvokeWrappedValueChange();
        }
        /// <summary>
        /// Separate bid and offer adjustments are taken, so each side of the quote can be adjusted
        /// differently.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetAdjustmentsFromQuote(decimal bidAdjustment, decimal offerAdjustment)
        {
            // Stored only; no snapshot is recomputed until the next UpdateProfitAndLoss call.
            _bidAdjustment = bidAdjustment;
            _offerAdjustment = offerAdjustment;
        }

        /// <summary>
        /// Takes quantity, open price and underlying price together as one update.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdatePosition(IFormattedDecimal quantity, IFormattedDecimal openPrice, IFormattedDecimal underlyingPrice)
        {
            // Neither a P&L recalculation nor a change event follows, so LastValue keeps figures
            // computed from the old quantity and prices until the next price change.
            Quantity = quantity;
            OpenPrice = openPrice;
            UnderlyingPrice = underlyingPrice;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void InvokeBaseChange(object sender, PriceChange priceChange)
        {
            // Every price tick recomputes P&L from current market prices and, through the default
            // argument, raises the change event.
            UpdateProfitAndLoss();
        }
    }
}
