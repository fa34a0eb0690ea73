/*
 * Keeps one cloned snapshot per integer id and replaces it only after it has been marked as
 * expiring and its lifetime has run out. Setting through the indexer stores a clone, so later
 * changes to the original do not reach the stored snapshot. MarkAsExpiring starts the lifetime
 * clock for an id; the next set after that moment replaces the snapshot and clears the mark, so
 * further sets are ignored until the id is marked again. Snapshots and expiry moments live in two
 * ConcurrentDictionary maps keyed by the same ids.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.ChangesNotifications.Interfaces;
using FenvaRex.Domain.Interfaces;
using FenvaRex.Domain.Interfaces.ChangesNotifications;
using FenvaRex.Domain.Interfaces.Snapshots;

namespace FenvaRex.Domain.Adapter.Snapshots
{
    public class SnapshotContainer<T> : ISnapshotContainer<T>
        where T : ICloneable<T>, IOriginAware, ISnapshot
    {
        private readonly ConcurrentDictionary<int, T> _snapshots;
        /// <summary>
        /// Holds expiry moments in UTC, present only for ids marked as expiring.
        /// </summary>
        private readonly ConcurrentDictionary<int, DateTime> _snapshotExpiryDates;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SnapshotContainer(TimeSpan snapshotLifetime)
        {
            _snapshots = new ConcurrentDictionary<int, T>();
            _snapshotExpiryDates = new ConcurrentDictionary<int, DateTime>();
            SnapshotLifetime = snapshotLifetime;
        }

        public TimeSpan SnapshotLifetime { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        public T this[int key]
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _snapshots[key];
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => CreateSnapshot(key, value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool TryGetValue(int entityId, out T value) => _snapshots.TryGetValue(entityId, out value);
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MarkAsExpiring(int key)
        {
            // Marking again pushes the expiry forward to now plus the lifetime.
            var dateTime = DateTime.UtcNow.Add(SnapshotLifetime);

            if (_snapshotExpiryDates.ContainsKey(key))
            {
                _snapshotExpiryDates[key] = dateTime;
            }
            else
            {
                _snapshotExpiryDates.TryAdd(key, dateTime);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Clear()
        {
            _snapshots.Clear();
            _snapshotExpiryDates.Clear();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateSnapshot(int key, T value)
        {
            // The clone is made before the checks, even when the set ends up being ignored.
            var clone = value.Clone();

            if (_snapshots.ContainsKey(key))
            {
                var now = DateTime.UtcNow;
                // For example, with a 5-minute lifetime marked at 10:00 the expiry is 10:05. A set
                // at 10:03 keeps the old snapshot; a set at 10:06 stores the new clone and removes
                // the mark. An id never marked is never replaced.
                if (_snapshotExpiryDates.TryGetValue(key, out var expiryDate) && expiryDate < now)
                {
                    _snapshots[key] = clone;
                    RemoveSnapshot(key);
                }
            }
            else
            {
                _snapshots.TryAdd(key, clone);
            }
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RemoveSnapshot(int key)
        {
            _snapshotExpiryDates.TryRemove(key, out _);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IEnumerator<KeyValuePair<int, T>> GetEnumerator()
        {
            // Each snapshot is looked up by its key as the enumeration reaches it.
            foreach (var id in _snapshots.Keys)
            {
                yield return new KeyValuePair<int, T>(id, _snapshots[id]);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
