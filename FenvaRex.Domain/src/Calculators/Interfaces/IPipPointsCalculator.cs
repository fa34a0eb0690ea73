/*
 * Contract for converting the gap between an order price and a trade price into points, scaled by
 * a multiplier and the market's conversion values.
 */
using FenvaRex.Domain.Calculators.Abstractions;
using FenvaRex.Domain.Calculators.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Calculators.Interfaces
{
    public interface IPipPointsCalculator
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        decimal CalculatePointsFromPrice(decimal multiplier, decimal orderPrice, decimal tradePrice, decimal pointFactorDivisor, decimal betPer, decimal trailingStopConversionFactor);
    }
}
