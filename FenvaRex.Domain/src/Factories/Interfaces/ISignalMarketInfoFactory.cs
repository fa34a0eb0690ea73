/*
 * Builds the market entries that ISmartSignalFactory takes as availableMarkets.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Factories.Interfaces
{
    public interface ISignalMarketInfoFactory
    {
        /// <summary>
        /// myFavourite and favouriteId are both nullable.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        ISignalMarketInfo Create(int id, string name, bool? myFavourite, int? favouriteId);
    }
}
