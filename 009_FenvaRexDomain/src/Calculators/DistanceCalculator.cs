using FenvaRex.Domain.Calculators.Abstractions;
using FenvaRex.Domain.Calculators.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Calculators
{
    /// <summary>
    /// Takes no dependencies. Everything it needs comes in as method arguments, such as the market
    /// and price.
    /// </summary>
    public class DistanceCalculator : MarketCalculatorBase, IDistanceCalculator
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DistanceCalculator()
        {
        }
    }
}
