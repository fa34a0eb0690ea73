/*
 * Creates a distance-away calculator, taking the market it will work with as its only argument.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Factories.Interfaces
{
    public interface IDistanceAwayCalculatorFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        IDistanceAwayCalculator Create(IMarket market);
    }
}
