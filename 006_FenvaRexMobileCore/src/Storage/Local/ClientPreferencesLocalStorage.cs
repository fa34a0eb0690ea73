using FenvaRex.Domain.Adapter.Storages.Interfaces;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Storage.Local
{
    /// <summary>
    /// Backed by a ConcurrentDictionary, so concurrent callers can use it without their own
    /// locking.
    /// </summary>
    public class ClientPreferencesLocalStorage : IClientPreferencesLocalStorage
    {
        private readonly ConcurrentDictionary<string, string> _values;

        public bool IsEmpty
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// Takes a batch; a key already present is updated, not duplicated.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddOrUpdate(IDictionary<string, string> items)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveValue(string key)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Clear()
        {
        }
    }
}
