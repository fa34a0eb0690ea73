/*
 * Creates Market objects either from just an id, name and weighting or from the full set of market
 * settings. Each market is wired to the price changes subscription manager, the task factory and
 * the current subscription delay, and then gets a market price built from the new market itself.
 * Once the price is attached, MarketHasBeenCreated is raised with the market id so listeners learn
 * of each new market. Both overloads follow the same order: construct, set the price, notify,
 * return.
 */
using DistanceUnits = FenvaRex.Domain.Enums.DistanceUnits;
using MarketSettingsType = FenvaRex.Domain.Enums.MarketSettingsType;
using MarketUnderlyingType = FenvaRex.Domain.Enums.MarketUnderlyingType;
using MarketType = FenvaRex.Domain.Enums.MarketType;
using SOLRIRO.FenvaRex.Endpoints.Market.Enums;
using System.Collections.Generic;
using FenvaRex.Domain.Values;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Enums;
namespace FenvaRex.Domain.Factories
{
    #region

    using System;
    using System.Runtime.CompilerServices;

    using FenvaRex.Domain.Calculators.Interfaces;
    using FenvaRex.Domain.ChangesNotifications;
    using FenvaRex.Domain.Factories.Interfaces;
    using FenvaRex.Domain.Interfaces.Observers;
    using FenvaRex.Domain.Interfaces.SubscriptionsManagers;
    using FenvaRex.Domain.Models.Aggregates;
    using FenvaRex.Domain.Repositories.Interfaces;
    using FenvaRex.Domain.Services.Interfaces;

    using SOLRIRO.FenvaRex.Common;
    #endregion

    /// <summary>
    ///     Factory for creating a Market object
    /// </summary>
    [SingleInstanceIoCRegistration(false)]
    public class MarketFactory : IMarketFactory
    {
        #region Fields

        /// <summary>
        /// The price changes subscription manager
        /// </summary>
        private readonly IPriceChangesSubscriptionManager _priceChangesSubscriptionManager;

        /// <summary>
        ///     The _distance calculator.
        /// </summary>
        private readonly IDistanceCalculator _distanceCalculator;

        /// <summary>
        /// The _knockout price calculator.
        /// </summary>
        private readonly IKnockoutPriceCalculator _knockoutPriceCalculator;

        /// <summary>
        /// The _market price factory.
        /// </summary>
        private readonly IMarketPriceFactory _marketPriceFactory;

        /// <summary>
        /// The _price observer.
        /// </summary>
        private readonly IChangesObserver<PriceChange> _priceObserver;

        /// <summary>
        ///     The _time span provider.
        /// </summary>
        private readonly ITimeSpanProvider _timeSpanProvider;

        /// <summary>
        /// The _user repository.
        /// </summary>
        private readonly IUserRepository _userRepository;

        /// <summary>
        /// The task Factory.
        /// </summary>
        private readonly ITaskFactory _taskFactory;

        #endregion Fields

        #region Constructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="MarketFactory" /> class.
        /// </summary>
        /// <param name="priceChangesSubscriptionManager">
        /// The price Changes Subscription Manager.
        /// </param>
        /// <param name="distanceCalculator">
        /// The distance calculator.
        /// </param>
        /// <param name="timeSpanProvider">
        /// The time span provider.
        /// </param>
        /// <param name="knockoutPriceCalculator">
        /// The knockout price calculator.
        /// </param>
        /// <param name="userRepository">
        /// The user repository.
        /// </param>
        /// <param name="taskFactory">
        /// The task Factory.
        /// </param>
        /// <param name="marketPriceFactory">
        /// The market Price Factory.
        /// </param>
        /// <param name="priceObserver">
        /// The price Observer.
        /// </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MarketFactory(
            IPriceChangesSubscriptionManager priceChangesSubscriptionManager,
            IDistanceCalculator distanceCalculator,
            ITimeSpanProvider timeSpanProvider,
            IKnockoutPriceCalculator knockoutPriceCalculator,
            IUserRepository userRepository,
            ITaskFactory taskFactory,
            IMarketPriceFactory marketPriceFactory,
            IChangesObserver<PriceChange> priceObserver)
        {
            // The constructor only stores its dependencies. No market is built and no subscription
            // starts until Create is called.
            _priceChangesSubscriptionManager = priceChangesSubscriptionManager;
            _distanceCalculator = distanceCalculator;
            _timeSpanProvider = timeSpanProvider;
            _knockoutPriceCalculator = knockoutPriceCalculator;
            _userRepository = userRepository;
            _taskFactory = taskFactory;
            _marketPriceFactory = marketPriceFactory;
            _priceObserver = priceObserver;
        }

        #endregion

        #region Events

        /// <summary>
        /// Occurs when [market has been created].
        /// </summary>
        public event EventHandler<int> MarketHasBeenCreated;

        #endregion
    

        /// <summary>
        /// Read from the provider on every access, so each market gets the delay that applies when
        /// it is created rather than one fixed when the factory was built.
        /// </summary>
        private TimeSpan SubscriptionDelay => _timeSpanProvider.GetTimeSpanFor(TimeSpanType.SubscriptionDelay);

        /// <summary>
        /// A market gets its price object from its own prices; the price stream updates it.
        /// </summary>
        public IMarket Create(int marketId, string marketName, int? weighting = null)
        {
            // The short form passes no distance calculator and null for the last constructor
            // argument. All settings beyond id, name and optional weighting are left to Market's
            // own constructor.
            var market = new Market(_priceChangesSubscriptionManager, _taskFactory, SubscriptionDelay, new MarketId(marketId), marketName, weighting, null);
            // The price can only be built once the market exists, because
            // MarketPriceFactory.Create reads the market's id, bid, offer, decimal places, bet
            // per, point factor divisor and underlying type.
            market.SetMarketPrice(_marketPriceFactory.Create(market));
            // The event carries only the id, not the market, and fires after the price is
            // attached. With no handlers, the null-conditional call does nothing.
            MarketHasBeenCreated?.Invoke(this, marketId);
            return market;
        }

        /// <summary>
        /// Full form, used when every setting is known, as MarketsFactory does when mapping
        /// endpoint data. Only corporateActionId is optional; weighting must be passed here, even
        /// if null.
        /// </summary>
        public IMarket Create(int marketId, string marketName, int? weighting, decimal? betPer,
            int pointFactorDivisor, int? priceDecimalPlaces, string marketUnderlyingTypeName,
            MarketUnderlyingType marketUnderlyingType, MarketSettingsType marketSettingsType, decimal? marginFactor,
            decimal? minMarginFactor, decimal? maxMarginFactor, DistanceUnits marginFactorUnits, decimal? webMinSize,
            decimal? maxSize, decimal? maxLongSize, decimal? maxShortSize, decimal? quantityConversionFactor,
            DateTime? expiryUtc, int marketCurrencyId, decimal? guaranteedOrderPremium, decimal? guaranteedOrderMinDistance,
            OrderPremiumUnits guaranteedOrderPremiumUnits, DistanceUnits guaranteedMinDistanceUnits, bool allowGuaranteedOrders,
            bool allowRollover, decimal? minDistance, DistanceUnits minDistanceUnits, MarketType marketType,
            decimal? trailingStopConversionFactor, decimal? priceTolerance, bool isDMA, decimal? incrementSize,
            bool isKnockout, IMarketKnockout knockout, int exchangeId, string exchangeName, decimal? bidPrice, decimal? offerPrice,
            MarketState? marketState, string identifierCode, DateTime? tradingStartTimeUtc, DateTime? tradingEndTimeUtc, IList<ITradingDayTimes> marketPricingTimes,
            IList<ITradingDayTimes> marketBreakTimes, int? corporateActionId = null)
        {
            // Spot FX means an FX underlying with no expiry. Example: an FX market with expiryUtc
            // null gives true. The same market with an expiry date, or any non-FX market, gives
            // false. The flag goes into the Market constructor.
            var isSpotFx = marketUnderlyingType == MarketUnderlyingType.FX && expiryUtc == null;
            // The margin factors, their units and the guaranteed order premium values are set
            // through the object initializer, not the constructor. They are assigned after the
            // constructor body runs but before the market price is built below.
            var market = new Market(_priceChangesSubscriptionManager, _taskFactory, SubscriptionDelay, _distanceCalculator, new MarketId(marketId),
                marketName, weighting, null, betPer, pointFactorDivisor, priceDecimalPlaces, marketUnderlyingTypeName, marketUnderlyingType,
                marketSettingsType, webMinSize, maxSize, maxLongSize, maxShortSize, quantityConversionFactor, expiryUtc, marketCurrencyId,
                guaranteedOrderMinDistance, guaranteedMinDistanceUnits, allowGuaranteedOrders, allowRollover, minDistance, minDistanceUnits,
                marketType, trailingStopConversionFactor, priceTolerance, isDMA, isSpotFx, null, incrementSize, isKnockout, knockout,
                exchangeId, exchangeName, null, bidPrice, offerPrice, marketState, identifierCode, tradingStartTimeUtc, tradingEndTimeUtc,
                corporateActionId, marketPricingTimes, marketBreakTimes)
            {
                MarginFactor = marginFactor,
                MinMarginFactor = minMarginFactor,
                MaxMarginFactor = maxMarginFactor,
                MarginFactorUnits = marginFactorUnits,
                GuaranteedOrderPremium = guaranteedOrderPremium,
                GuaranteedOrderPremiumUnits = guaranteedOrderPremiumUnits
            };
            // Same order as the short overload. The price is built from the finished market, whose
            // bid and offer passed in here become the starting sell and buy prices.
            market.SetMarketPrice(_marketPriceFactory.Create(market));
            // Raised once per market created through either overload, so bulk creation raises it
            // once per market.
            MarketHasBeenCreated?.Invoke(this, marketId);
            return market;
        }
    }
}
