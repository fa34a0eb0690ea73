using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Adapter.Storages.Interfaces;

namespace FenvaRex.Mobile.Core.Storage.Local
{
    /// <summary>
    /// String key-value cache backed by a ConcurrentDictionary for concurrent access.
    /// </summary>
    public class PreferencesLocalStorage : IPreferencesLocalStorage
    {
        private readonly ConcurrentDictionary<string, string> _values = new ConcurrentDictionary<string, string>();

        /// <summary>
        /// Writing an existing key overwrites its value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddOrUpdate(string key, string value)
        {
            _values[key] = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Clear()
        {
            _values.Clear();
        }
    }
}
