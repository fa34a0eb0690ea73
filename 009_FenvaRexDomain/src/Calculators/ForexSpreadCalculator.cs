using FenvaRex.Domain.Models.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Calculators
{
    /// <summary>
    /// The static fields are filled in by the static constructor, not at their declarations.
    /// </summary>
    internal class ForexSpreadCalculator : SpreadCalculatorBase
    {
        private const int ForexDecimalPlaces = 1;
        /// <summary>
        /// Holds zero until the static constructor sets it, because static readonly decimal fields
        /// default to zero.
        /// </summary>
        private static readonly decimal SpreadThresholdForLosingFractionalPart;
        private const int ForexDecimalPlacesWithoutFraction = 0;
        /// <summary>
        /// Prices quoted to this many decimal places are the ones checked against the threshold
        /// above.
        /// </summary>
        private const int PriceDecimalPlacesThresholdForLosingFractionalPart = 3;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static ForexSpreadCalculator()
        {
        }
    }
}
