using FenvaRex.Domain.Enums;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Calculators.Interfaces
{
    public interface IKnockoutLevelCalculator
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        IList<decimal> CalculateFirstKnockoutLevels(decimal underlyingBuyPrice, decimal underlyingSellPrice, decimal? knockoutMinDistance, decimal? knockoutIncrement, decimal pointFactorDivisor, decimal betPer, decimal trailingStopConversionFactor, KnockoutMarketType knockoutMarketType, int knockoutLevels);

        [MethodImpl(MethodImplOptions.NoInlining)]
        IList<decimal> CalculateNextKnockoutLevels(decimal startingLevel, decimal? knockoutIncrement, decimal pointFactorDivisor, decimal betPer, decimal trailingStopConversionFactor, KnockoutMarketType knockoutMarketType, int knockoutLevels);
    }
}
