/*
 * Creates a snapshot container for a type that is both a snapshot and cloneable as itself, given
 * how long a snapshot lives.
 */
using FenvaRex.Domain.ChangesNotifications.Interfaces;
using FenvaRex.Domain.Interfaces;
using FenvaRex.Domain.Interfaces.Snapshots;
using System;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Adapter.Factories.Interfaces
{
    public interface ISnapshotContainerFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        ISnapshotContainer<T> Create<T>(TimeSpan snapshotLifetime)
            where T : ICloneable<T>, ISnapshot;
    }
}
