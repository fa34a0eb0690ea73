/*
 * Declares how market objects are built: a short Create from an id, a name and an optional
 * weighting, and a long Create carrying full settings, knockout data, prices and trading times.
 * Subscribers to its event receive one int. The four using aliases bind DistanceUnits,
 * MarketSettingsType, MarketUnderlyingType and MarketType to FenvaRex.Domain.Enums, because an
 * alias takes precedence over same-named types in the other imported enum namespace.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using SOLRIRO.FenvaRex.Endpoints.Market.Enums;
using DistanceUnits = FenvaRex.Domain.Enums.DistanceUnits;
using MarketSettingsType = FenvaRex.Domain.Enums.MarketSettingsType;
using MarketUnderlyingType = FenvaRex.Domain.Enums.MarketUnderlyingType;
using MarketType = FenvaRex.Domain.Enums.MarketType;

namespace FenvaRex.Domain.Factories.Interfaces
{
    public interface IMarketFactory
    {
        /// <summary>
        /// Handlers receive the sender and a single int value.
        /// </summary>
        event EventHandler<int> MarketHasBeenCreated;

        /// <summary>
        /// A call with only id and name binds here, as does a call with one int? more, because the
        /// long overload has many more required parameters. weighting defaults to null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        IMarket Create(int marketId, string marketName, int? weighting = null);

        /// <summary>
        /// Every parameter except corporateActionId must be passed. knockout is the IMarketKnockout
        /// that IMarketKnockoutFactory.Create returns, and both pricing and break times come as
        /// lists of ITradingDayTimes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        IMarket Create(int marketId, string marketName, int? weighting, decimal? betPer,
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
            IList<ITradingDayTimes> marketBreakTimes, int? corporateActionId = null);
    }
}
