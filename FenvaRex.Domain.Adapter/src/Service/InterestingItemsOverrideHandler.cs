/*
 * Keeps key overrides in memory and lays them over key-value pairs parsed from "key:value"
 * strings, so a saved override beats any parsed value.
 */
using System.Collections.Generic;
using FenvaRex.Domain.Services.Interfaces;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Domain.Adapter.Service
{
    [SingleInstanceIoCRegistration]
    public class InterestingItemsOverrideHandler : IInterestingItemsOverrideHandler
    {
        /// <summary>
        /// Shared by every caller of the single instance. GetOverrides hands out this same
        /// dictionary behind a read-only interface.
        /// </summary>
        private readonly Dictionary<string, string> _overrides = new Dictionary<string, string>();

        public IReadOnlyDictionary<string, string> GetOverrides() => _overrides;

        public void SaveOverride(string key, string overrideValue)
        {
            // A second save for the same key replaces its value.
            _overrides[key] = overrideValue;
        }

        public Dictionary<string, string> ParseKeyValuePairs(IEnumerable<string> keyValuePairs)
        {
            // The key ends at the first ':', so a value may itself hold ':'.
            var items = new Dictionary<string, string>();
            foreach (var keyValuePair in keyValuePairs)
            {
                var separatorIndex = keyValuePair.IndexOf(':');
                // An entry with no ':' or with ':' first (an empty key) is skipped, and a repeated
                // key keeps its last value.
                if (separatorIndex > 0)
                    items[keyValuePair.Substring(0, separatorIndex)] = keyValuePair.Substring(separatorIndex + 1);
            }

            // Overrides are applied after parsing, so they win. For example, input "a:1" with an
            // override a→2 gives a=2, and override keys missing from the input are added.
            foreach (var itemOverride in _overrides)
                items[itemOverride.Key] = itemOverride.Value;

            return items;
        }

        public void RemoveOverride(string key)
        {
            _overrides.Remove(key);
        }
    }
}
