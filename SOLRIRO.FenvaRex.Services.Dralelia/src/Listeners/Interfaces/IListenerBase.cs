using System;
using Dralelia.DotNetStandard.Client;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Listeners.Interfaces
{
    /// <summary>
    /// Being an IHandyTableListener, it can be passed straight to SubscribeTable. It is also
    /// IDisposable.
    /// </summary>
    public interface IListenerBase : IHandyTableListener, IDisposable
    {
        string Schema { get; }

        /// <summary>
        /// Starts to listen table's new updates.
        /// </summary>
        void StartUpdates();

        /// <summary>
        /// Stops to listen table's new updates.
        /// </summary>
        void StopUpdates();

        void SetIsListenerMocked(bool isListenerMocked);

         void OnMockedUpdate(IUpdateInfo update);
    }
}
