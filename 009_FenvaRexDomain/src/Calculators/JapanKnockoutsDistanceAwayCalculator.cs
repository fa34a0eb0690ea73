using SOLRIRO.FenvaRex.Common;
using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Calculators
{
    /// <summary>
    /// Also records whether the market is FX. Unlike the forex and non-forex variants, this variant
    /// has a knockout change factor.
    /// </summary>
    public class JapanKnockoutsDistanceAwayCalculator : IDistanceAwayCalculator
    {
        private const int Multiplier = 1;
        private const int DistanceAwayDecimalPlaces = 1;
        /// <summary>
        /// Scale factor applied when a knockout change is turned into points or pips.
        /// </summary>
        private const int KnockoutChangeFactor = 100;
        private readonly decimal _marketBetPer;
        private readonly int _marketPointFactorDivisor;
        private readonly decimal _trailingStopConversionFactor;
        /// <summary>
        /// Fixed per instance, so the same market settings must not be reused with a different FX
        /// flag.
        /// </summary>
        private readonly bool _isFxMarket;
        private readonly IPipPointsCalculator _pipPointsCalculator;
        private readonly IFormattedDecimalFactory _formattedDecimalFactory;

        /// <summary>
        /// Stores settings without validation. A zero point factor divisor only fails once a
        /// calculation divides by it.
        /// </summary>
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
    }
}
