/*
 * Builds markets aggregates, either around a list of ready markets or from the market information
 * DTOs the endpoints return. For DTOs, each entry goes through the market factory's full Create
 * overload. Endpoint enum values are cast to domain enums, and nested knockout and trading time
 * DTOs are mapped with the two helpers below. The limit order range is then set on each market,
 * and the list is wrapped in an aggregate.
 */
using FenvaRex.Domain.Models.Aggregates;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
using FenvaRex.Domain.Models.Interfaces;
using System.Collections.Generic;
using System.Linq;
using SOLRIRO.FenvaRex.Endpoints.Market.DTO;
using SOLRIRO.FenvaRex.Endpoints.Market.DTO.Response;
using FenvaRex.Domain.Enums;
using DistanceUnits = FenvaRex.Domain.Enums.DistanceUnits;
using MarketSettingsType = FenvaRex.Domain.Enums.MarketSettingsType;
using MarketUnderlyingType = FenvaRex.Domain.Enums.MarketUnderlyingType;
using MarketType = FenvaRex.Domain.Enums.MarketType;
using KnockoutDistanceUnits = FenvaRex.Domain.Enums.KnockoutDistanceUnits;
namespace FenvaRex.Domain.Factories
{
    using System.Runtime.CompilerServices;
    
    using FenvaRex.Domain.Factories.Interfaces;

    /// <summary>
    /// Implements IMarketsAggregateFactory although its name is MarketsFactory.
    /// </summary>
    public class MarketsFactory : IMarketsAggregateFactory
    {
        private readonly IMarketFactory _marketFactory;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MarketsFactory(IMarketFactory marketFactory)
        {
            _marketFactory = marketFactory;
        }
    

        /// <summary>
        /// Passes the caller's list straight to MarketsAggregate.
        /// </summary>
        public IMarketsAggregate Create(IList<IMarket> markets)
        {
            return new MarketsAggregate(markets);
        }

        /// <summary>
        /// Markets made from the market information the endpoints return.
        /// </summary>
        public IMarketsAggregate CreateNew(IList<ApiMarketInformationDTO> markets)
        {
            // ToList runs the mapping at once. Every market is created, and MarketHasBeenCreated
            // raised, once per DTO before the aggregate exists. An empty input gives an empty
            // aggregate, and a null input makes Select throw.
            return Create(markets.Select(info =>
            {
                // The cast to Market is needed to set LimitOrderRange, which the factory does not
                // take; if the factory returned another IMarket type, the cast would throw
                // InvalidCastException. The enum casts convert by numeric value, so endpoint and
                // domain enums must keep matching numbers.
                var market = (Market)_marketFactory.Create(info.MarketId, info.Name, info.Weighting, info.BetPer, info.PointFactorDivisor,
                    info.PriceDecimalPlaces, info.MarketUnderlyingTypeName, (MarketUnderlyingType)info.MarketUnderlyingType,
                    (MarketSettingsType)info.MarketSettingsType, info.MarginFactor, info.MinMarginFactor, info.MaxMarginFactor,
                    (DistanceUnits)info.MarginFactorUnits, info.WebMinSize, info.MaxSize, info.MaxLongSize, info.MaxShortSize,
                    info.QuantityConversionFactor, info.ExpiryUtc, info.MarketCurrencyId, info.GuaranteedOrderPremium,
                    info.GuaranteedOrderMinDistance, (OrderPremiumUnits)info.GuaranteedOrderPremiumUnits,
                    (DistanceUnits)info.GuaranteedOrderMinDistanceUnits, info.AllowGuaranteedOrders, info.AllowRollover, info.MinDistance,
                    (DistanceUnits)info.MinDistanceUnits, (MarketType)info.MarketType, info.TrailingStopConversionFactor, info.PriceTolerance,
                    info.IsDMA, info.IncrementSize, info.IsKnockout, Knockout(info.Knockout), info.ExchangeId, info.ExchangeName,
                    info.BidPrice, info.OfferPrice, info.MarketState, info.IdentifierCode, info.TradingStartTimeUtc, info.TradingEndTimeUtc,
                    Times(info.MarketPricingTimes), Times(info.MarketBreakTimes), info.CorporateActionId);
                market.LimitOrderRange = info.LimitOrderRange;
                return (IMarket)market;
            }).ToList());
        }

        /// <summary>
        /// A missing knockout DTO gives a null knockout. Otherwise each field is copied and both
        /// unit values are cast by number.
        /// </summary>
        private static IMarketKnockout Knockout(ApiMarketKnockoutDTO knockout) => knockout == null ? null
            : new MarketKnockout(knockout.BullBear, knockout.KnockoutIncrement, (KnockoutDistanceUnits)knockout.KnockoutIncrementUnits,
                knockout.KnockoutLevels, knockout.KnockoutMinDistance, (KnockoutDistanceUnits)knockout.KnockoutMinDistanceUnits, knockout.PairedMarket);

        /// <summary>
        /// A null list stays null rather than becoming empty. A missing start or end time stays
        /// null, and a present one is converted with UtcDateTime.
        /// </summary>
        private static IList<ITradingDayTimes> Times(IList<ApiTradingDayTimesDTO> times) => times?
            .Select(time => (ITradingDayTimes)new TradingDayTimes(time.DayOfWeek, time.StartTimeUtc?.UtcDateTime, time.EndTimeUtc?.UtcDateTime))
            .ToList();
    }
}
