using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Services.Interfaces
{
    /// <summary>
    /// Key-value overrides for interesting items that persist across reads.
    /// </summary>
    public interface IInterestingItemsOverrideHandler
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        IReadOnlyDictionary<string, string> GetOverrides();

        /// <summary>
        /// Saving under a key that already exists is expected to replace its value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void SaveOverride(string key, string overrideValue);

        /// <summary>
        /// Reads "key:value" pairs, with the saved overrides taking the place of the values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Dictionary<string, string> ParseKeyValuePairs(IEnumerable<string> keyValuePairs);

        [MethodImpl(MethodImplOptions.NoInlining)]
        void RemoveOverride(string key);
    }
}
