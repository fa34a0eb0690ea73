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
        /// After this, clients fetched earlier must not be used.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void DisposeClients();
    }
}
