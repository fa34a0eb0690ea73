/*
 * Contract for converting between prices and points relative to an open price for knockout stops
 * and limits. It also recovers an underlying price from a knockout price, given market scaling,
 * knockout type and a JPY flag.
 */
using FenvaRex.Domain.Enums;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Calculators.Interfaces
{
    public interface IKnockoutStopLossTakeProfitCalculator
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        decimal CalculatePriceFromPoints(decimal openPrice, decimal points);

        [MethodImpl(MethodImplOptions.NoInlining)]
        decimal CalculatePointsFromPrice(decimal openPrice, decimal price);

        [MethodImpl(MethodImplOptions.NoInlining)]
        decimal CalculateUnderlyingPriceFromKnockoutPrice(KnockoutMarketType knockoutMarketType, decimal price, decimal points, decimal betPer, decimal pointFactorDivisor, bool isJpyMarket);
    }
}
