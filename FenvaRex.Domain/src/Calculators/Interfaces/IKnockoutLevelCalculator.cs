using FenvaRex.Domain.Enums;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Models.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Calculators.Interfaces
{
    public interface IKnockoutLevelCalculator
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        IList<decimal> CalculateFirstKnockoutLevels(decimal underlyingBuyPrice, decimal underlyingSellPrice, decimal? knockoutMinDistance, decimal? knockoutIncrement, decimal pointFactorDivisor, decimal betPer, decimal trailingStopConversionFactor, KnockoutMarketType knockoutMarketType, int knockoutLevels);

        [MethodImpl(MethodImplOptions.NoInlining)]
        IList<decimal> CalculateNextKnockoutLevels(decimal startingLevel, decimal? knockoutIncrement, decimal pointFactorDivisor, decimal betPer, decimal trailingStopConversionFactor, KnockoutMarketType knockoutMarketType, int knockoutLevels);

        /// <summary>
        /// The buffer levels of a spread-bettable ticket below the ask price, nearest first.
        /// </summary>
        Task<IList<IKnockoutLevel>> CalculateBufferLevelsAsync(decimal askPrice, CancellationToken cancellationToken);

        /// <summary>
        /// The levels at least the minimum distance from the ask price on both sides, in ascending
        /// order; from a pivot level, the levels further away from the price than it.
        /// </summary>
        Task<IList<IKnockoutLevel>> CalculateMarketKnockoutLevelsAsync(decimal askPrice, decimal? knockoutMinDistance, IKnockoutLevel pivotItem, CancellationToken cancellationToken);
    }
}
