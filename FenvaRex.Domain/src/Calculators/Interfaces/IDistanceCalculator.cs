/*
 * Contract for turning a market's minimum stop distance, normal or guaranteed when the flag is
 * set, into a price distance at a given price.
 */
using FenvaRex.Domain.Calculators.Abstractions;
using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Calculators.Interfaces
{
    public interface IDistanceCalculator
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        decimal CalculateMinDistanceValue(IMarket market, decimal price, bool isGuaranteed = false);
    }
}
