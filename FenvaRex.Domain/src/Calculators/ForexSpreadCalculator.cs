/*
 * Formats a forex spread, already in pips, to one decimal place, but drops the fraction for wide
 * spreads on markets whose stored price precision equals three.
 */
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Calculators
{
    internal class ForexSpreadCalculator : SpreadCalculatorBase
    {
        private const int ForexDecimalPlaces = 1;
        private static readonly decimal SpreadThresholdForLosingFractionalPart;
        private const int ForexDecimalPlacesWithoutFraction = 0;
        private const int PriceDecimalPlacesThresholdForLosingFractionalPart = 3;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static ForexSpreadCalculator()
        {
            SpreadThresholdForLosingFractionalPart = 10m;
        }
    

        public ForexSpreadCalculator(decimal marketBetPer, int marketPointFactorDivisor, int? marketPriceDecimalPlaces)
            : base(marketBetPer, marketPointFactorDivisor, marketPriceDecimalPlaces)
        {
        }

        /// <summary>
        /// Pips are shown with one decimal place; on markets quoted to the threshold number of places,
        /// spreads at or above the threshold lose the fractional part.
        /// </summary>
        protected override ISpread CalculateSpread(decimal spreadValue)
        {
            // PriceDecimalPlaces is the market's places plus one, so this holds for markets quoted
            // to two places. There a spread of 12.34 becomes 12, while 9.96 stays under the
            // threshold and becomes 10.0.
            var decimalPlaces = PriceDecimalPlaces == PriceDecimalPlacesThresholdForLosingFractionalPart
                                && spreadValue >= SpreadThresholdForLosingFractionalPart
                ? ForexDecimalPlacesWithoutFraction
                : ForexDecimalPlaces;
            var value = decimal.Round(spreadValue, decimalPlaces, MidpointRounding.AwayFromZero);
            // The invariant culture keeps a dot as the separator whatever the thread culture, and
            // the F format pads to the chosen places.
            return new Spread(value, value.ToString("F" + decimalPlaces, System.Globalization.CultureInfo.InvariantCulture));
        }
    }
}
