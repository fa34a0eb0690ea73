/*
 * Holds cloneable, origin-aware snapshots keyed by integer entity ID, read by index or TryGetValue
 * and enumerable as pairs; single entries can be marked as expiring.
 */
using FenvaRex.Domain.Interfaces.ChangesNotifications;
using System;
using System.Collections.Generic;

namespace FenvaRex.Domain.Interfaces.Snapshots
{
    public interface ISnapshotContainer<T> : IEnumerable<KeyValuePair<int, T>>
        where T : ICloneable<T>, IOriginAware
    {
        T this[int key] { get; set; }
        TimeSpan SnapshotLifetime { get; }
        void Clear();
        bool TryGetValue(int entityId, out T value);
        void MarkAsExpiring(int key);
    }
}
