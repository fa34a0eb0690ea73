/*
 * Builds signal market info from an id, a name and optional favourite details, passing them
 * through as given.
 */
using FenvaRex.Domain.Models.Signals;
using FenvaRex.Domain.Models;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Factories
{
    public class
        SignalMarketInfoFactory : ISignalMarketInfoFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SignalMarketInfoFactory()
        {
        }
    

        /// <summary>
        /// A null myFavourite or favouriteId is kept as null rather than replaced with a default.
        /// </summary>
        public ISignalMarketInfo Create(int id, string name, bool? myFavourite, int? favouriteId)
        {
            return new SignalMarketInfo(id, name, myFavourite, favouriteId);
        }
    }
}
