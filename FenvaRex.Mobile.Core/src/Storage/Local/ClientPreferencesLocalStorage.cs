/*
 * Holds client preference strings in a concurrent dictionary that can be read and written from
 * several threads. AddOrUpdate merges a batch, GetValue returns null for a missing key, and
 * RemoveValue ignores keys that are absent.
 */
using FenvaRex.Domain.Adapter.Storages.Interfaces;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Storage.Local
{
    public class ClientPreferencesLocalStorage : IClientPreferencesLocalStorage
    {
        private readonly ConcurrentDictionary<string, string> _values = new ConcurrentDictionary<string, string>();

        public bool IsEmpty
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _values.IsEmpty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddOrUpdate(IDictionary<string, string> items)
        {
            foreach (var item in items)
            {
                // The indexer overwrites, so a key already stored takes the batch's value while
                // keys not in the batch stay as they were.
                _values[item.Key] = item.Value;
            }
        }

        /// <summary>
        /// A stored null value and a missing key both give null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetValue(string key) => _values.TryGetValue(key, out var value) ? value : null;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveValue(string key)
        {
            _values.TryRemove(key, out _);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Clear()
        {
            _values.Clear();
        }
    }
}
