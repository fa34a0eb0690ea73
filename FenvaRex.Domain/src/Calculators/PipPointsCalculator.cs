/*
 * Turns a price difference into points or pips through the price points converter, scaled by a
 * multiplier. The distance-away calculators call it with a multiplier of 1, and with a trade price
 * of 0 when converting a bare change.
 */
using FenvaRex.Domain.Calculators.Abstractions;
using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.Converters.Interfaces;
using FenvaRex.Domain.Utilities.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Calculators
{
    /// <summary>
    /// Combines price-to-points conversion with PnL currency conversion, so points can be expressed
    /// in money.
    /// </summary>
    public class PipPointsCalculator : MarketCalculatorBase, IPipPointsCalculator
    {
        private readonly IPnLCurrencyConverter _pnlCurrencyConverter;
        private readonly IPricePointsConverter _pricePointsConverter;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PipPointsCalculator(IPnLCurrencyConverter pnlCurrencyConverter, IPricePointsConverter pricePointsConverter)
        {
            _pnlCurrencyConverter = pnlCurrencyConverter;
            _pricePointsConverter = pricePointsConverter;
        }
    

        /// <summary>
        /// The difference is order price minus trade price: with a multiplier of 1, an order at
        /// 1.2050 against a trade at 1.2000 hands 0.0050 to the converter, giving positive points.
        /// </summary>
        public decimal CalculatePointsFromPrice(decimal multiplier, decimal orderPrice, decimal tradePrice, decimal pointFactorDivisor, decimal betPer, decimal trailingStopConversionFactor)
        {
            return multiplier * _pricePointsConverter.ConvertPriceToPoints(orderPrice - tradePrice, pointFactorDivisor, betPer, trailingStopConversionFactor);
        }
    }
}
