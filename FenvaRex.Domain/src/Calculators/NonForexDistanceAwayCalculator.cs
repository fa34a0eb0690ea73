/*
 * Converts price distances into points or pips for non-forex markets, using the bet per, point
 * factor divisor and trailing stop conversion factor fixed at construction and passing the
 * conversion to the pip points calculator. Both methods round to one decimal place with midpoints
 * rounded away from zero, then pair the value with that place count in a formatted decimal. A
 * distance away is always non-negative, while a change keeps its sign.
 */
using SOLRIRO.FenvaRex.Common;
using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Calculators
{
    /// <summary>
    /// Holds the same settings as the forex version. Only the rounding and scaling done in
    /// calculation differ.
    /// </summary>
    public class NonForexDistanceAwayCalculator : IDistanceAwayCalculator
    {
        /// <summary>
        /// The pip points calculator multiplies the converted points by this, so 1 leaves them
        /// unchanged.
        /// </summary>
        private const int Multiplier = 1;
        /// <summary>
        /// Distances are rounded to one decimal place.
        /// </summary>
        private const int DistanceAwayDecimalPlaces = 1;
        private readonly decimal _marketBetPer;
        private readonly int _marketPointFactorDivisor;
        private readonly decimal _trailingStopConversionFactor;
        private readonly IPipPointsCalculator _pipPointsCalculator;
        private readonly IFormattedDecimalFactory _formattedDecimalFactory;

        /// <summary>
        /// Stores values unchecked. A zero divisor shows up only during calculation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NonForexDistanceAwayCalculator(decimal marketBetPer, int marketPointFactorDivisor, decimal trailingStopConversionFactor, IPipPointsCalculator pipPointsCalculator, IFormattedDecimalFactory formattedDecimalFactory)
        {
            _marketBetPer = marketBetPer;
            _marketPointFactorDivisor = marketPointFactorDivisor;
            _trailingStopConversionFactor = trailingStopConversionFactor;
            _pipPointsCalculator = pipPointsCalculator;
            _formattedDecimalFactory = formattedDecimalFactory;
        }
    

        public IFormattedDecimal CalculateDistanceAwayInPointsOrPips(decimal price, decimal tradePrice)
        {
            // The pip points calculator subtracts the trade price from the price, so taking the
            // absolute value gives the same distance whether the price is above or below the trade
            // price.
            var points = Math.Abs(_pipPointsCalculator.CalculatePointsFromPrice(Multiplier, price, tradePrice, _marketPointFactorDivisor, _marketBetPer, _trailingStopConversionFactor));
            // Midpoints round away from zero, so 12.25 points shows as 12.3, where decimal.Round's
            // default banker's rounding would give 12.2.
            return _formattedDecimalFactory.Create(decimal.Round(points, DistanceAwayDecimalPlaces, MidpointRounding.AwayFromZero), DistanceAwayDecimalPlaces);
        }

        public IFormattedDecimal CalculateChangeInPointsOrPips(decimal change)
        {
            // A trade price of 0 makes the change itself the converted difference, and the sign is
            // kept, so a fall gives negative points.
            var points = _pipPointsCalculator.CalculatePointsFromPrice(Multiplier, change, 0, _marketPointFactorDivisor, _marketBetPer, _trailingStopConversionFactor);
            return _formattedDecimalFactory.Create(decimal.Round(points, DistanceAwayDecimalPlaces, MidpointRounding.AwayFromZero), DistanceAwayDecimalPlaces);
        }
    }
}
