/*
 * Contract for expressing a price's distance from a trade price, or a bare price change, in points
 * or pips as formatted decimals; implementations differ by market type.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Calculators.Abstractions;
using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Calculators.Interfaces
{
    public interface IDistanceAwayCalculator
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        IFormattedDecimal CalculateDistanceAwayInPointsOrPips(decimal price, decimal tradePrice);

        [MethodImpl(MethodImplOptions.NoInlining)]
        IFormattedDecimal CalculateChangeInPointsOrPips(decimal change);
    }
}
