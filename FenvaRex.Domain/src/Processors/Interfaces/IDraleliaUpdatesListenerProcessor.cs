/*
 * Declares a processor of Dralelia updates that takes change listeners, which can be added and
 * removed, and a flag for reacting to updates, on top of the shared initialize, clear and refresh
 * steps.
 */
using FenvaRex.Domain.Interfaces.ChangesNotifications;
using FenvaRex.Domain.Listeners.Interfaces;
using FenvaRex.Domain.Pools.Interfaces;
using System;

namespace FenvaRex.Domain.Processors.Interfaces
{
    public interface IDraleliaUpdatesListenerProcessor : ITasksSafeOperator
    {
        bool ShouldReactOnUpdates { get; set; }
        void AddChangesListener(IDraleliaChangeListener listener);
        void RemoveChangesListener(IDraleliaChangeListener listener);
    }

    /// <summary>
    /// The generic form also raises ChangesArrived with a change of type TChange, which must
    /// implement IOriginAware.
    /// </summary>
    public interface IDraleliaUpdatesListenerProcessor<TChange> : IDraleliaUpdatesListenerProcessor where TChange : IOriginAware
    {
        event EventHandler<TChange> ChangesArrived;
    }
}
