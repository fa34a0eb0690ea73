/*
 * Expresses how far a price lies from a trade price, or how large a price change is, in points or
 * pips for one market whose bet-per, point-factor divisor and trailing-stop factor are fixed at
 * construction. Both methods pass the conversion to the injected pip-points calculator with a
 * multiplier of one. They return the result rounded to one decimal place as a formatted decimal.
 */
using SOLRIRO.FenvaRex.Common;
using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Calculators
{
    public class ForexDistanceAwayCalculator : IDistanceAwayCalculator
    {
        private const int Multiplier = 1;
        private const int DistanceAwayDecimalPlaces = 1;
        private readonly decimal _marketBetPer;
        private readonly int _marketPointFactorDivisor;
        private readonly decimal _trailingStopConversionFactor;
        private readonly IPipPointsCalculator _pipPointsCalculator;
        private readonly IFormattedDecimalFactory _formattedDecimalFactory;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ForexDistanceAwayCalculator(decimal marketBetPer, int marketPointFactorDivisor, decimal trailingStopConversionFactor, IPipPointsCalculator pipPointsCalculator, IFormattedDecimalFactory formattedDecimalFactory)
        {
            _marketBetPer = marketBetPer;
            _marketPointFactorDivisor = marketPointFactorDivisor;
            _trailingStopConversionFactor = trailingStopConversionFactor;
            _pipPointsCalculator = pipPointsCalculator;
            _formattedDecimalFactory = formattedDecimalFactory;
        }
    

        public IFormattedDecimal CalculateDistanceAwayInPointsOrPips(decimal price, decimal tradePrice)
        {
            // The absolute value makes the distance the same whichever side of the trade price the
            // price sits.
            var points = Math.Abs(_pipPointsCalculator.CalculatePointsFromPrice(Multiplier, price, tradePrice, _marketPointFactorDivisor, _marketBetPer, _trailingStopConversionFactor));
            // decimal.Round without a mode rounds midpoints to even, so 1.25 becomes 1.2.
            return _formattedDecimalFactory.Create(decimal.Round(points, DistanceAwayDecimalPlaces), DistanceAwayDecimalPlaces);
        }

        public IFormattedDecimal CalculateChangeInPointsOrPips(decimal change)
        {
            // Passing zero as the trade price turns the change itself into points; with no
            // Math.Abs here, a negative result stays negative.
            var points = _pipPointsCalculator.CalculatePointsFromPrice(Multiplier, change, 0, _marketPointFactorDivisor, _marketBetPer, _trailingStopConversionFactor);
            return _formattedDecimalFactory.Create(decimal.Round(points, DistanceAwayDecimalPlaces), DistanceAwayDecimalPlaces);
        }
    }
}
