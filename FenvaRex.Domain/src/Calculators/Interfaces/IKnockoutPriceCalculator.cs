/*
 * Contract for deriving a knockout's price from the underlying price, its knockout level, market
 * scaling values and bull or bear type.
 */
using FenvaRex.Domain.Enums;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Calculators.Interfaces
{
    public interface IKnockoutPriceCalculator
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        decimal CalculateKnockoutPriceValue(decimal price, decimal knockoutLevel, decimal betPer, int pointFactorDivisor, bool isJpFx, KnockoutMarketType knockoutMarketType);
    }
}
