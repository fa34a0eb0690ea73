/*
 * Builds a trade simulation from the margin required and the value of one pip or point. Calculate
 * takes its success flag, adjustment and margin from the simulation response, while the knockout
 * variant works out margin from quantity and knockout price and always reports success with no
 * adjustment. Both methods get the pip or point value through GetPipPoint, which picks the
 * spread-bet or CFD calculator from the market's settings type. A null quantity becomes 0 in both
 * methods, so its pip or point value is zero.
 */
using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Domain.Models.Interfaces;
using System.Runtime.CompilerServices;
using NLog;

namespace FenvaRex.Domain.Calculators
{
    /// <summary>
    /// Brings together margin and pip or point value. CFD and spread-bet markets each have their
    /// own value calculator.
    /// </summary>
    public class TradeSimulationCalculator : ITradeSimulationCalculator
    {
        private readonly IMarginRequiredCalculator _marginRequiredCalculator;
        private readonly ICfdMarketPipPointValueCalculator _cfdMarketPipPointValueCalculator;
        private readonly ISpreadMarketPipPointValueCalculator _spreadMarketPipPointValueCalculator;

        /// <summary>
        /// Dependencies are stored unchecked, so a missing calculator only fails when that market
        /// type is simulated.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TradeSimulationCalculator(IMarginRequiredCalculator marginRequiredCalculator, ICfdMarketPipPointValueCalculator cfdMarketPipPointValueCalculator, ISpreadMarketPipPointValueCalculator spreadMarketPipPointValueCalculator)
        {
            _marginRequiredCalculator = marginRequiredCalculator;
            _cfdMarketPipPointValueCalculator = cfdMarketPipPointValueCalculator;
            _spreadMarketPipPointValueCalculator = spreadMarketPipPointValueCalculator;
        }
    

        public ITradeSimulation Calculate(decimal? quantity, Direction direction, IMarket market, ISimulateTradeOrderResponse simulateTradeOrderResponse)
        {
            // The margin is the response's simulated total requirement less its actual total, in
            // the response's currency.
            var marginRequired = _marginRequiredCalculator.Calculate(simulateTradeOrderResponse);
            return new TradeSimulation(simulateTradeOrderResponse.Successful, marginRequired,
                GetPipPoint(quantity ?? 0, direction, market), simulateTradeOrderResponse.Adjust);
        }

        public ITradeSimulation CalculateForKnockoutTrade(decimal? quantity, decimal koPrice, IMarket market, Direction direction, decimal? multiplier = null)
        {
            // With quantity 10, knockout price 2.5 and no multiplier, the margin is 25 in the
            // market currency, converted to the account currency when an FX rate is found.
            var marginRequired = _marginRequiredCalculator.CalculateForKnockoutTrade(quantity ?? 0, koPrice, market, direction, multiplier);
            return new TradeSimulation(true, marginRequired, GetPipPoint(quantity ?? 0, direction, market));
        }

        /// <summary>
        /// Spread-bet markets value a point by stake; every other market as a CFD.
        /// </summary>
        private Money GetPipPoint(decimal quantity, Direction direction, IMarket market)
        {
            // A spread bet's value is quantity times the conversion factor in the account
            // currency, while the CFD path also applies the trailing stop conversion factor and an
            // FX rate for the direction.
            return market.MarketSettingsType == MarketSettingsType.Spread
                ? _spreadMarketPipPointValueCalculator.Calculate(quantity, market.QuantityConversionFactor)
                : _cfdMarketPipPointValueCalculator.Calculate(quantity, market.TrailingStopConversionFactor, market.QuantityConversionFactor, market.MarketCurrencyId, direction);
        }
    }
}
