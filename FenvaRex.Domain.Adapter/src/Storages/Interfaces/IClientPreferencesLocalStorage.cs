using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Adapter.Storages.Interfaces
{
    /// <summary>
    /// A simple K/V store for client preferences. Ideally it would be possible to enumerate
    /// the values but we don't have that hence it provides a "raw" string value if the caller
    /// needs to parse that.
    /// </summary>
    public interface IClientPreferencesLocalStorage
    {
        /// <summary>
        /// Lets callers check for stored preferences, because the values cannot be enumerated.
        /// </summary>
        bool IsEmpty { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        string GetValue(string key);
        /// <summary>
        /// Takes several pairs in one call instead of one key at a time.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void AddOrUpdate(IDictionary<string, string> items);
        [MethodImpl(MethodImplOptions.NoInlining)]
        void RemoveValue(string key);
        [MethodImpl(MethodImplOptions.NoInlining)]
        void Clear();
    }
}
