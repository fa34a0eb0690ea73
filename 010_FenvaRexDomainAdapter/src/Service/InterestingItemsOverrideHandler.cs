using System.Collections.Generic;
using FenvaRex.Domain.Services.Interfaces;

namespace FenvaRex.Domain.Adapter.Service
{
    /// <summary>
    /// Keeps overrides in memory only and per instance.
    /// </summary>
    public class InterestingItemsOverrideHandler : IInterestingItemsOverrideHandler
    {
        private readonly Dictionary<string, string> _overrides = new Dictionary<string, string>();

        public IReadOnlyDictionary<string, string> GetOverrides() => _overrides;

        public void SaveOverride(string key, string overrideValue)
        {
            // Dictionary.Add throws if the key is already there, so a second save for the same key
            // fails and does not replace it.
            _overrides.Add(key, overrideValue);
        }

        public void RemoveOverride(string key)
        {
            // Removing a missing key does nothing and does not throw.
            _overrides.Remove(key);
        }
    }
}
