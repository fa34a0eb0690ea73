/*
 * One part of a partial calculator, holding a constant of 100 for percent conversion and an empty
 * constructor.
 */
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Calculators
{
    public partial class QuantityFromNotionalValueCalculator
    {
        private const decimal PercentToFractionRatio = 100m;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public QuantityFromNotionalValueCalculator()
        {
        }
    }
}
