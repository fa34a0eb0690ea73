using SOLRIRO.FenvaRex.Common;
using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.Enums;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Calculators
{
    public class KnockoutPriceCalculator : IKnockoutPriceCalculator
    {
        /// <summary>
        /// Knockout prices are given to one decimal place.
        /// </summary>
        private const int PriceDecimalPlaces = 1;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public KnockoutPriceCalculator()
        {
        }
    }
}
