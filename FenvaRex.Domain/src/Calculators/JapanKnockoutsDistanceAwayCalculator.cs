/*
 * Expresses a price's distance from a trade price, or a price change, in points or pips for one
 * knockout market. The bet-per, point-factor divisor, trailing-stop factor and FX flag are fixed
 * at construction. It matches the forex variant, except that changes on FX markets are multiplied
 * by one hundred before conversion. Each result is rounded to one decimal place, with midpoints
 * rounded to even, and wrapped by the formatted-decimal factory.
 */
using SOLRIRO.FenvaRex.Common;
using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Calculators
{
    public class JapanKnockoutsDistanceAwayCalculator : IDistanceAwayCalculator
    {
        private const int Multiplier = 1;
        private const int DistanceAwayDecimalPlaces = 1;
        private const int KnockoutChangeFactor = 100;
        private readonly decimal _marketBetPer;
        private readonly int _marketPointFactorDivisor;
        private readonly decimal _trailingStopConversionFactor;
        /// <summary>
        /// Set per market; only CalculateChangeInPointsOrPips reads it, and the distance method
        /// ignores it.
        /// </summary>
        private readonly bool _isFxMarket;
        private readonly IPipPointsCalculator _pipPointsCalculator;
        private readonly IFormattedDecimalFactory _formattedDecimalFactory;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public JapanKnockoutsDistanceAwayCalculator(decimal marketBetPer, int marketPointFactorDivisor, decimal trailingStopConversionFactor, bool isFxMarket, IPipPointsCalculator pipPointsCalculator, IFormattedDecimalFactory formattedDecimalFactory)
        {
            _marketBetPer = marketBetPer;
            _marketPointFactorDivisor = marketPointFactorDivisor;
            _trailingStopConversionFactor = trailingStopConversionFactor;
            _isFxMarket = isFxMarket;
            _pipPointsCalculator = pipPointsCalculator;
            _formattedDecimalFactory = formattedDecimalFactory;
        }
    

        public IFormattedDecimal CalculateDistanceAwayInPointsOrPips(decimal price, decimal tradePrice)
        {
            // The absolute value drops the side, so the distance never comes out negative.
            var points = Math.Abs(_pipPointsCalculator.CalculatePointsFromPrice(Multiplier, price, tradePrice, _marketPointFactorDivisor, _marketBetPer, _trailingStopConversionFactor));
            return _formattedDecimalFactory.Create(decimal.Round(points, DistanceAwayDecimalPlaces), DistanceAwayDecimalPlaces);
        }

        public IFormattedDecimal CalculateChangeInPointsOrPips(decimal change)
        {
            // Knockout changes on FX markets are scaled up by the knockout change factor.
            var scaledChange = _isFxMarket ? change * KnockoutChangeFactor : change;
            // Zero as the trade price makes the change itself the distance; with the FX flag set,
            // a change of 0.05 enters as 5.
            var points = _pipPointsCalculator.CalculatePointsFromPrice(Multiplier, scaledChange, 0, _marketPointFactorDivisor, _marketBetPer, _trailingStopConversionFactor);
            return _formattedDecimalFactory.Create(decimal.Round(points, DistanceAwayDecimalPlaces), DistanceAwayDecimalPlaces);
        }
    }
}
