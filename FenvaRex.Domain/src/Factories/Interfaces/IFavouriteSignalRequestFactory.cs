/*
 * Creates a favourite-signal request from a signal id and the id of its market.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Factories.Interfaces
{
    public interface IFavouriteSignalRequestFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        IFavouriteSignalRequest Create(int signalId, int marketId);
    }
}
