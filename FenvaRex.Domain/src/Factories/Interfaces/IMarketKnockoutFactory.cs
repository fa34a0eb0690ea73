/*
 * Builds the knockout settings that IMarketFactory's long Create takes as its knockout argument.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Factories.Interfaces
{
    public interface IMarketKnockoutFactory
    {
        /// <summary>
        /// The increment and the minimum distance each come with their own KnockoutDistanceUnits
        /// value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        IMarketKnockout Create(string bullBear, decimal? knockoutIncrement, KnockoutDistanceUnits knockoutIncrementUnits, int knockoutLevels, decimal? knockoutMinDistance,
            KnockoutDistanceUnits knockoutMinDistanceUnits, int pairedMarket);
    }
}
