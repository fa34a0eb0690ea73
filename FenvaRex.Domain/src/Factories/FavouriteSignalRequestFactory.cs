/*
 * Wraps a signal id and a market id in a new FavouriteSignalRequest on each call, passing them
 * through in that order. The factory keeps no state.
 */
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
namespace FenvaRex.Domain.Factories
{
    using FenvaRex.Domain.Factories.Interfaces;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Factory for favourite signal requests. It takes no dependencies.
    /// </summary>
    public class FavouriteSignalRequestFactory : IFavouriteSignalRequestFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FavouriteSignalRequestFactory()
        {
        }
    

        /// <summary>
        /// Both ids are ints, so swapping the arguments would still compile.
        /// </summary>
        public IFavouriteSignalRequest Create(int signalId, int marketId)
        {
            return new FavouriteSignalRequest(signalId, marketId);
        }
    }
}
