/*
 * Gives a market its settings and the rules built on them. One constructor keeps only identity and
 * a price; the other takes every setting, fills in null conversion factors and bet-per, and
 * derives the quantity and knockout-level decimal places from the settings just assigned. Update
 * later copies the same settings from another market and derives those places again, so both paths
 * depend on assignment order. Price lookups go to the stored MarketPrice, which UpdateMarketPrice
 * replaces while setting a flag that price validation and the status summary check. Minimum
 * distances come from the injected distance calculator.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Extensions;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Interfaces.SubscriptionsManagers.Base;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Features;
using FenvaRex.Domain.Values;
using SOLRIRO.FenvaRex.Common.Exceptions;
using SOLRIRO.FenvaRex.Endpoints.Market.Enums;
using DistanceUnits = FenvaRex.Domain.Enums.DistanceUnits;
using MarketSettingsType = FenvaRex.Domain.Enums.MarketSettingsType;
using MarketUnderlyingType = FenvaRex.Domain.Enums.MarketUnderlyingType;
using MarketType = FenvaRex.Domain.Enums.MarketType;


namespace FenvaRex.Domain.Models
{
    /// <summary>
    /// Holds one tradable market's size limits, distance rules, knockout details and trading times,
    /// and checks order quantities and prices against them.
    /// </summary>
    [DebuggerDisplay("{Name} - {Id}")]
    public partial class Market : IMarket, ISpreadMarket, IUpdateable<IMarket>
    {
        // currently for these Platforms we manually set the decimal places until we create a fix in Platform which provides this
        private const int SpreadQuantityDecimalPlaces = 2;
        /// <summary>
        /// Used by the full constructor when no trailing stop conversion factor is given, so a
        /// missing factor becomes 1 rather than 0.
        /// </summary>
        private const int DefaultTrailingStopConversionFactor = 1;
        /// <summary>
        /// Both constructors apply this, so QuantityConversionFactor is 1 even on the lightweight
        /// market, which sets no other conversion factor.
        /// </summary>
        private const int DefaultQuantityConversionFactor = 1;

        /// <summary>
        /// Only the full constructor assigns this field; a lightweight market keeps it null, and
        /// order price validation reaches it through CalculateMinDistanceValue.
        /// </summary>
        private readonly IDistanceCalculator _distanceCalculator;

        /// <summary>
        /// Assigned only by the full constructor and never changed afterwards, so a non-null value
        /// fixes QuantityDecimalPlaces for the market's whole life.
        /// </summary>
        private readonly int?            _cashEquityQuantityDecimalPlaces;

        /// <summary>
        /// Price source for GetPriceForDirection, GetKnockoutPrice and, after the first update,
        /// MarketStatusSummary; UpdateMarketPrice swaps the whole object rather than editing it.
        /// </summary>
        [Obsolete("MarketPrice will be removed from this class.")]
        private MarketPrice _marketPrice;

        /// <summary>
        /// Lightweight constructor with no distance calculator, so CalculateMinDistanceValue throws
        /// on instances built this way.
        /// </summary>
        public Market(ISubscriptionManager<IMarket> subscriptionManager, ITaskFactory taskFactory, TimeSpan subscriptionDelay, MarketId id, string name, int? weighting, MarketPrice marketPrice, MarketSettingsType marketSettingsType = MarketSettingsType.Unknown)
            : base(subscriptionManager, taskFactory, subscriptionDelay)
        {
            Id = id;
            Name = name;
            Weighting = weighting;
            // GetPriceForDirection and GetKnockoutPrice use this price at once, since they do not
            // check MarketPriceUpdatedAtLeastOnce; only order price validation and
            // MarketStatusSummary wait for a real update.
            _marketPrice = marketPrice;
            MarketSettingsType = marketSettingsType;
            // Every other numeric setting keeps its language default here: BetPer,
            // TrailingStopConversionFactor, QuantityDecimalPlaces and KnockoutLevelDecimalPlaces
            // are 0 and the size limits null, because none of the full constructor's derivations
            // run.
            QuantityConversionFactor = DefaultQuantityConversionFactor;
        }

        /// <summary>
        /// No argument is null-checked or range-checked; values are stored as given except for the
        /// defaults and the two derived decimal-place counts noted below.
        /// </summary>
        public Market(ISubscriptionManager<IMarket> subscriptionManager, ITaskFactory taskFactory, TimeSpan subscriptionDelay,
                      IDistanceCalculator distanceCalculator,
                      MarketId id,
                      string name,
                      int? weighting,
                      MarketPrice marketPrice,
                      decimal? betPer,
                      int pointFactorDivisor,
                      int? priceDecimalPlaces,
                      string marketUnderlyingTypeName,
                      MarketUnderlyingType marketUnderlyingType,
                      MarketSettingsType marketSettingsType,
                      decimal? webMinSize,
                      decimal? maxSize,
                      decimal? maxLongSize,
                      decimal? maxShortSize,
                      decimal? quantityConversionFactor,
                      DateTime? expiryUtc,
                      int marketCurrencyId,
                      decimal? guaranteedOrderMinDistance,
                      DistanceUnits guaranteedMinDistanceUnits,
                      bool allowGuaranteedOrders,
                      bool allowRollover,
                      decimal? minDistance,
                      DistanceUnits minDistanceUnits,
                      MarketType marketType,
                      decimal? trailingStopConversionFactor,
                      decimal? priceTolerance,
                      bool isDMA,
                      bool isSpotFX,
                      int? fractionalPipSuperscriptPlace,
                      decimal? incrementSize,
                      bool isKnockout,
                      IMarketKnockout? knockout,
                      int exchangeId,
                      string exchangeName,
                      int? cashEquityQuantityDecimalPlaces,
                      decimal? bidPrice,
                      decimal? offerPrice,
                      MarketState? marketState,
                      string identifierCode,
                      DateTime? tradingStartTimeUtc,
                      DateTime? tradingEndTimeUtc,
                      int? corporateActionId,
                      IList<ITradingDayTimes> marketPricingTimes,
                      IList<ITradingDayTimes> marketBreakTimes)
            : base(subscriptionManager, taskFactory, subscriptionDelay)
        {
            Id = id;
            Name = name;
            Weighting = weighting;
            _marketPrice = marketPrice;
            // A missing bet-per falls back to 1, while OriginalBetPer keeps the raw null so
            // callers can tell a default from a supplied value.
            BetPer = betPer ?? 1;
            PointFactorDivisor = pointFactorDivisor;
            PriceDecimalPlaces = priceDecimalPlaces;
            MarketUnderlyingTypeName = marketUnderlyingTypeName;
            MarketUnderlyingType = marketUnderlyingType;
            MarketSettingsType = marketSettingsType;
            WebMinSize = webMinSize;
            MaxSize = maxSize;
            MaxLongSize = maxLongSize;
            MaxShortSize = maxShortSize;
            // Null conversion factors default to 1; the Original* properties keep the unconverted
            // inputs.
            QuantityConversionFactor = quantityConversionFactor ?? DefaultQuantityConversionFactor;
            ExpiryUtc = expiryUtc;
            MarketCurrencyId = marketCurrencyId;
            GuaranteedOrderMinDistance = guaranteedOrderMinDistance;
            GuaranteedMinDistanceUnits = guaranteedMinDistanceUnits;
            AllowGuaranteedOrders = allowGuaranteedOrders;
            AllowRollover = allowRollover;
            MinDistance = minDistance;
            MinDistanceUnits = minDistanceUnits;
            MarketType = marketType;
            // Not null-checked; a null calculator makes CalculateMinDistanceValue throw the same
            // InvalidOperationException as on a lightweight market.
            _distanceCalculator = distanceCalculator;

            _cashEquityQuantityDecimalPlaces = cashEquityQuantityDecimalPlaces;

            TrailingStopConversionFactor = trailingStopConversionFactor ?? DefaultTrailingStopConversionFactor;
            PriceTolerance = priceTolerance;
            IsDMA = isDMA;
            IsSpotFX = isSpotFX;
            FractionalPipSuperscriptIndex = fractionalPipSuperscriptPlace;
            IncrementSize = incrementSize;
            IsKnockout = isKnockout;
            // Must run after IsKnockout, IncrementSize, MarketSettingsType and the cash-equity
            // places are set, because the calculation reads all of them.
            QuantityDecimalPlaces = GetMarketQuantityDecimalPlaces();
            Knockout = knockout;
            // Must run after BetPer is set, since the knockout level places come from BetPer's
            // fractional digits.
            KnockoutLevelDecimalPlaces = GetKnockoutLevelDecimalPlaces();

            ExchangeId = exchangeId;
            ExchangeName = exchangeName;

            BidPrice = bidPrice;
            OfferPrice = offerPrice;
            // Only the pre-update branch of MarketStatusSummary reads this; after the first
            // UpdateMarketPrice, the status comes from the price object instead.
            MarketState = marketState;
            // Set from the raw arguments: for example, a null quantityConversionFactor leaves
            // QuantityConversionFactor at 1 and this property null.
            OriginalQuantityConversionFactor = quantityConversionFactor;
            OriginalTrailingStopConversionFactor = trailingStopConversionFactor;
            OriginalBetPer = betPer;
            IdentifierCode = identifierCode;
            // These five properties are get-only, so this constructor is the only place they can
            // be set.
            TradingStartTimeUtc = tradingStartTimeUtc;
            TradingEndTimeUtc = tradingEndTimeUtc;
            CorporateActionId = corporateActionId;
            // The list instances passed in are stored themselves, so later changes the caller
            // makes to them show through these properties.
            MarketPricingTimes = marketPricingTimes;
            MarketBreakTimes = marketBreakTimes;
        }

        #region  Public Properties

        /// <summary>
        /// Get-only, and Update does not copy it, so a market keeps the Id it was constructed with.
        /// </summary>
        public MarketId Id { get; }
        public string Name { get; private set; }
        /// <summary>
        /// On the full constructor a missing bet-per becomes 1, while the lightweight constructor
        /// leaves it at 0; KnockoutLevelDecimalPlaces is derived from it.
        /// </summary>
        public decimal BetPer { get; private set; }
        public int PointFactorDivisor { get; private set; }
        public int? PriceDecimalPlaces { get; private set; }
        public string MarketUnderlyingTypeName { get; private set; }
        public MarketUnderlyingType MarketUnderlyingType { get; private set; }
        public MarketSettingsType MarketSettingsType { get; private set; }
        public int? Weighting { get; private set; }
        public decimal? WebMinSize { get; private set; }
        public decimal? MaxSize { get; private set; }
        public decimal? MaxLongSize { get; private set; }
        public decimal? MaxShortSize { get; private set; }
        public decimal QuantityConversionFactor { get; private set; }
        public decimal TrailingStopConversionFactor { get; private set; }
        public DateTime? ExpiryUtc { get; private set; }
        public int MarketCurrencyId { get; private set; }
        public decimal? GuaranteedOrderMinDistance { get; private set; }
        public DistanceUnits GuaranteedMinDistanceUnits { get; private set; }
        public bool AllowGuaranteedOrders { get; private set; }
        public bool AllowRollover { get; private set; }
        public decimal? MinDistance { get; private set; }
        public decimal? PriceTolerance { get; private set; }
        public bool IsDMA { get; private set; }
        public int? FractionalPipSuperscriptIndex { get; private set; }
        public DistanceUnits MinDistanceUnits { get; private set; }
        public MarketType MarketType { get; private set; }
        public bool IsSpotFX { get; private set; }
        public bool IsKnockout { get; private set; }
        public IMarketKnockout? Knockout { get; private set; }
        /// <summary>
        /// At least 1 after the full constructor or Update, 2 for Japan knockout FX markets, and 0
        /// on the lightweight constructor, which never computes it.
        /// </summary>
        public int KnockoutLevelDecimalPlaces { get; private set; }
        public decimal? IncrementSize { get; private set; }
        public int ExchangeId { get; private set; }
        public string ExchangeName { get; private set; }
        public decimal? BidPrice { get; private set; }
        public decimal? OfferPrice { get; private set; }
        public string IdentifierCode { get; private set; }
        public MarketState? MarketState { get; private set; }

        [Obsolete("MarketStatusSummary will be removed from Market, to access market state you should use MarketPriceObserver")]
        public MarketStatusSummary MarketStatusSummary
        {
            get
            {
#pragma warning disable 618
                // Before the first price update the cached price object comes from construction
                // only, so the status is derived from MarketState and falls back to Unknown when
                // that is null.
                return MarketPriceUpdatedAtLeastOnce
                    ? _marketPrice.MarketStatusSummary
                    : MarketState?.GetMarketStatusSummary() ?? MarketStatusSummary.Unknown;
#pragma warning restore 618
            }
        }
        public decimal? OriginalBetPer { get; private set; }
        public decimal? OriginalQuantityConversionFactor { get; private set; }
        public decimal? OriginalTrailingStopConversionFactor { get; private set; }
        public DateTime? TradingStartTimeUtc { get; }
        public DateTime? TradingEndTimeUtc { get; }
        public int? CorporateActionId { get; }
        public IList<ITradingDayTimes> MarketPricingTimes { get; }
        public IList<ITradingDayTimes> MarketBreakTimes { get; }
        /// <summary>
        /// Starts false on both constructors, and only UpdateMarketPrice sets it.
        /// </summary>
        public bool MarketPriceUpdatedAtLeastOnce { get; private set; }
        /// <summary>
        /// Recomputed by the full constructor and by Update; the lightweight constructor leaves it
        /// at 0.
        /// </summary>
        public int QuantityDecimalPlaces { get; private set; }

        #endregion

        /// <summary>
        /// Throws InvalidOperationException when the instance has no distance calculator.
        /// </summary>
        public decimal CalculateMinDistanceValue(decimal price, bool isGuaranteed = false)
        {
            if (_distanceCalculator == null)
            {
                throw CiException<InvalidOperationException>
                    .WithMessage("This instance of Market does not support distance calculation");
            }
            // The calculator receives this whole market along with the price and guaranteed flag,
            // so it can read any setting above; its result is returned as is.
            var minDistanceValue = _distanceCalculator.CalculateMinDistanceValue(this, price, isGuaranteed);
            return minDistanceValue;
        }

        /// <summary>
        /// The check is inclusive: with WebMinSize 0.5, a quantity of 0.5 passes and 0.4 fails.
        /// </summary>
        public bool SatisfiesMinimumQuantityForOrder(decimal quantity)
        {
            // A null WebMinSize makes the lifted comparison false, so every quantity fails the
            // minimum check.
            return quantity >= WebMinSize;
        }

        /// <summary>
        /// A direction-specific maximum of 0 means no own limit and falls back to MaxSize; with no
        /// limits at all the result is decimal.MaxValue. Example: Buy with MaxLongSize 0 and
        /// MaxSize 500 gives 500.
        /// </summary>
        public decimal GetMaxLimitForDirection(Direction direction)
        {
            var maxLimit = decimal.MaxValue;
            switch (direction)
            {
                // The when guard sends a Buy with no MaxLongSize to the default branch, so it uses
                // MaxSize: Buy with MaxLongSize null and MaxSize 200 gives 200.
                case Direction.Buy when MaxLongSize.HasValue:
                    // A non-zero direction limit is used on its own and is not capped by MaxSize:
                    // MaxLongSize 300 with MaxSize 200 gives 300.
                    maxLimit = MaxLongSize.Value != 0 ? MaxLongSize.Value : MaxSize ?? maxLimit;
                    break;
                // Mirrors the Buy case, using MaxShortSize for sells.
                case Direction.Sell when MaxShortSize.HasValue:
                    maxLimit = MaxShortSize.Value != 0 ? MaxShortSize.Value : MaxSize ?? maxLimit;
                    break;
                // Also reached for any direction other than Buy or Sell, and for either side
                // without its own maximum.
                default:
                    maxLimit = MaxSize ?? maxLimit;
                    break;
            }

            return maxLimit;
        }

        /// <summary>
        /// Inclusive: with a limit of 500, a quantity of 500 passes and 500.1 fails; with no limits
        /// at all, every quantity passes.
        /// </summary>
        public bool SatisfiesMaxQuantityForDirection(decimal quantity, Direction direction)
        {
            return quantity <= GetMaxLimitForDirection(direction);
        }

        /// <summary>
        /// Returns false before any price update, even on a market without a distance calculator;
        /// after an update, such a market makes this throw through CalculateMinDistanceValue.
        /// </summary>
        public bool SatisfiesOrderPriceForDirection(decimal price, Direction direction)
        {
            // Prices are rejected until a real price update has arrived, because the constructor
            // price may be stale.
            if (!MarketPriceUpdatedAtLeastOnce)
                return false;
            // The side's current price, fetched with no knockout level and the sell-side knockout
            // flag off.
            var priceForDirection = GetPriceForDirection(direction);
            // The difference is absolute, so an order price above or below the market is treated
            // the same way.
            var difference = Math.Abs(priceForDirection - price);
            // The minimum distance is computed at the order price, not at the current market
            // price.
            var minDistance = CalculateMinDistanceValue(price);
            // Worked case: market price 100.0 and order price 99.5 give a difference of 0.5; with
            // a minimum distance of 0.3 the price is accepted, and a difference exactly equal to
            // the minimum is accepted too.
            return difference >= minDistance;
        }

        /// <summary>
        /// Forwards all three arguments unchanged to the stored price object.
        /// </summary>
        public decimal GetPriceForDirection(Direction direction, decimal? knockoutLevel = null, bool shouldCalculateKnockoutPriceForSellDirection = false)
        {
            return _marketPrice.GetPriceForDirection(direction, knockoutLevel, shouldCalculateKnockoutPriceForSellDirection);
        }

        public decimal GetFeesForDirection(Direction direction)
        {
            // Commission is always zero here, so both directions return 0.
            var commission = 0.00M;
            // Sign convention: Buy returns the commission as is and Sell returns its negation.
            return direction == Direction.Buy ? commission : -commission;
        }
        
        /// <summary>
        /// The result depends only on Knockout.BullBear, not on IsKnockout, so a market with
        /// IsKnockout false but a Knockout set still reports bull or bear.
        /// </summary>
        public KnockoutMarketType GetKnockoutMarketType()
        {
            var type = KnockoutMarketType.MarketNonKOType;
            // Comparison is case-insensitive; a null knockout or any other value gives the
            // non-knockout type.
            switch (Knockout?.BullBear?.ToLower())
            {
                // Example: a BullBear of "Bull" or "BULL" lowers to "bull" and gives the bull
                // type; "Bullish" matches neither case.
                case "bull":
                    type = KnockoutMarketType.MarketBullType;
                    break;
                case "bear":
                    type = KnockoutMarketType.MarketBearType;
                    break;
            }
            return type;
        }

        /// <summary>
        /// Changes only PriceTolerance, to any value including null; a later Update overwrites it
        /// with the source market's tolerance.
        /// </summary>
        public void UpdatePriceTolerance(decimal? priceTolerance)
        {
            PriceTolerance = priceTolerance;
        }

        /// <summary>
        /// QuantityDecimalPlaces is recomputed from the new values but keeps the cash-equity places
        /// from construction. Trading times, corporate action and the price object are left
        /// unchanged.
        /// </summary>
        public void Update(IMarket market)
        {
            // Fields are copied one by one from the argument; Id is not among them, so this market
            // keeps its own Id whatever the argument's Id is.
            Name = market.Name;
            Weighting = market.Weighting;
            // Copied as already resolved, so no fallback to 1 happens here; a source built by the
            // lightweight constructor passes on its BetPer of 0.
            BetPer = market.BetPer;
            PointFactorDivisor = market.PointFactorDivisor;
            PriceDecimalPlaces = market.PriceDecimalPlaces;
            MarketUnderlyingTypeName = market.MarketUnderlyingTypeName;
            MarketUnderlyingType = market.MarketUnderlyingType;
            MarketSettingsType = market.MarketSettingsType;
            WebMinSize = market.WebMinSize;
            MaxSize = market.MaxSize;
            MaxLongSize = market.MaxLongSize;
            MaxShortSize = market.MaxShortSize;
            // Copied without the constructor's null fallback, because the source value is already
            // a plain decimal.
            QuantityConversionFactor = market.QuantityConversionFactor;
            ExpiryUtc = market.ExpiryUtc;
            MarketCurrencyId = market.MarketCurrencyId;
            GuaranteedOrderMinDistance = market.GuaranteedOrderMinDistance;
            GuaranteedMinDistanceUnits = market.GuaranteedMinDistanceUnits;
            AllowGuaranteedOrders = market.AllowGuaranteedOrders;
            AllowRollover = market.AllowRollover;
            MinDistance = market.MinDistance;
            MinDistanceUnits = market.MinDistanceUnits;
            MarketType = market.MarketType;
            TrailingStopConversionFactor = market.TrailingStopConversionFactor;
            // Overwrites any value set earlier through UpdatePriceTolerance.
            PriceTolerance = market.PriceTolerance;
            IsDMA = market.IsDMA;
            IsSpotFX = market.IsSpotFX;
            FractionalPipSuperscriptIndex = market.FractionalPipSuperscriptIndex;
            IncrementSize = market.IncrementSize;
            IsKnockout = market.IsKnockout;
            // Must follow the IsKnockout, IncrementSize and MarketSettingsType assignments above.
            QuantityDecimalPlaces = GetMarketQuantityDecimalPlaces();
            Knockout = market.Knockout;
            // Must follow the BetPer assignment above.
            KnockoutLevelDecimalPlaces = GetKnockoutLevelDecimalPlaces();

            ExchangeId = market.ExchangeId;
            ExchangeName = market.ExchangeName;

            BidPrice = market.BidPrice;
            OfferPrice = market.OfferPrice;
            // Affects MarketStatusSummary only while no price update has arrived.
            MarketState = market.MarketState;
            OriginalQuantityConversionFactor = market.OriginalQuantityConversionFactor;
            OriginalTrailingStopConversionFactor = market.OriginalTrailingStopConversionFactor;
            // The Original* values come from the source's own Original* properties, not from the
            // resolved values above, so a null stays null.
            OriginalBetPer = market.OriginalBetPer;
            // MarketPriceUpdatedAtLeastOnce is not touched here; it only changes through
            // UpdateMarketPrice.
            IdentifierCode = market.IdentifierCode;
        }

        /// <summary>
        /// From this call on, order price checks and MarketStatusSummary use the new price object
        /// instead of the constructor's.
        /// </summary>
        public void UpdateMarketPrice(MarketPrice marketPrice)
        {
            _marketPrice = marketPrice;
            // One-way switch: no member sets it back to false.
            MarketPriceUpdatedAtLeastOnce = true;
        }

        /// <summary>
        /// Forwards both nullable values unchanged to the stored price object.
        /// </summary>
        public decimal GetKnockoutPrice(decimal? price, decimal? knockoutLevel)
        {
            return _marketPrice.GetKnockoutPrice(price, knockoutLevel);
        }

        /// <summary>
        /// Order of precedence: cash-equity places, then knockout (0 for crypto, else 1), then
        /// spread (2), then the increment size's fractional digits, else the default. Example: an
        /// increment of 0.010 trims to 0.01 and gives 2 places.
        /// </summary>
        private int GetMarketQuantityDecimalPlaces()
        {
            if (_cashEquityQuantityDecimalPlaces != null)
            {
                return _cashEquityQuantityDecimalPlaces.Value;
            }

            // Used when no crypto, knockout, spread or increment rule applies: a plain market with
            // no IncrementSize gets 1.
            const int defaultQuantityDecimalPlaces = 1;
            var cryptoQuantityDecimalPlaces = 0;
            var quantityDecimalPlaces = defaultQuantityDecimalPlaces;

            // The crypto value matters only on the knockout path and the no-increment fallback
            // below; a crypto spread market still gets 2, and one with an increment gets the
            // increment's digits.
            if (this.IsCryptoMarket())
            {
                quantityDecimalPlaces = cryptoQuantityDecimalPlaces;
            }
            
            // Knockout markets return before the spread and increment rules, so their
            // MarketSettingsType and IncrementSize never affect the result.
            if (IsKnockout)
            {
                return quantityDecimalPlaces;
            }

            if (MarketSettingsType == MarketSettingsType.Spread)
            {
                return SpreadQuantityDecimalPlaces;
            }
            
            return !IncrementSize.HasValue ? 
                quantityDecimalPlaces : 
                IncrementSize.Value.TruncateTrailingZeros().GetDecimalFractionCount();
        }

        /// <summary>
        /// Japan knockout FX markets always use 2 places; otherwise BetPer's fractional digits with
        /// a floor of 1. Example: a BetPer of 0.0010 trims to 0.001 and gives 3; a BetPer of 1
        /// gives 1.
        /// </summary>
        private int GetKnockoutLevelDecimalPlaces()
        {
            // Checked before BetPer is read, so a Japan knockout FX market gets 2 however many
            // fractional digits its BetPer has.
            if (this.IsJapanKnockoutFXMarket())
            {
                return 2;
            }
            
            int minValue = 1;
            int decimalPlaces = BetPer.TruncateTrailingZeros().GetDecimalFractionCount();
            // The floor lifts a whole-number BetPer with no fractional digits to 1, while a BetPer
            // with more fractional digits uses its own count, for example 0.01 gives 2.
            return decimalPlaces > minValue ? decimalPlaces : minValue;
        }
    }
}
