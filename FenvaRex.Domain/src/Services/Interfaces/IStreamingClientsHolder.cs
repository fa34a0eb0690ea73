using System.Runtime.CompilerServices;
using FenvaRex.Domain.Enums;
using SOLRIRO.FenvaRex.Services.Dralelia.Interfaces;

namespace FenvaRex.Domain.Services.Interfaces
{
    /// <summary>
    /// Owns one streaming client per StreamingClientType.
    /// </summary>
    public interface IStreamingClientsHolder
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        IStreamingClient GetStreamingClient(StreamingClientType type);

        /// <summary>
        /// A client of its own (not one of the held clients), connected and subscribed to the
        /// market's prices; the caller disposes it.
        /// </summary>
        IStreamingClient CreateClientSubscribedToMarket(int marketId);

        /// <summary>
        /// After this, clients fetched earlier must not be used.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void DisposeClients();
    }
}
