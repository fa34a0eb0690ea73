/*
 * Keeps values of any type under string keys and raises Attached after every store with the key
 * and value. Retrieve with only a key casts directly and throws on a missing key or a mismatched
 * type, while the other lookups fall back instead.
 */
using System;
using System.Collections.Generic;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;

namespace FenvaRex.Mobile.Core.ExecutionContextInfrastructure
{
    /// <summary>
    /// Key-value store with an Attached event, which ExecutionContextHolder subscribes to.
    /// </summary>
    public class ExecutionContext : IExecutionContext
    {
        private readonly Dictionary<string, object> _dictionary;
        private EventHandler<AttachedOnExecutionContextEventArgs> _attached;

        public ExecutionContext() => _dictionary = new Dictionary<string, object>();

        public event EventHandler<AttachedOnExecutionContextEventArgs> Attached
        {
            add => _attached += value;
            remove => _attached -= value;
        }

        /// <summary>
        /// Empties the entries but leaves the event subscribers in place.
        /// </summary>
        public ExecutionContext Attach<T>(string key, T value)
        {
            // Writing an existing key overwrites its value, and the event still fires.
            _dictionary[key] = value;
            _attached?.Invoke(this, new AttachedOnExecutionContextEventArgs(key, value));
            return this;
        }

        public T Retrieve<T>(string key) => (T) _dictionary[key];

        public T Retrieve<T>(string key, T defaultValue) => TryRetrieve<T>(key, out var value) ? value : defaultValue;

        public bool TryRetrieve<T>(string key, out T value)
        {
            // A stored null or a value of another type counts as missing, so Retrieve("count", 5)
            // over a stored string returns 5.
            var found = _dictionary.TryGetValue(key, out var stored) && stored is T;
            value = found ? (T) stored : default;
            return found;
        }

        /// <summary>
        /// Unlike the generic form, this one counts a key holding null as found.
        /// </summary>
        public bool TryRetrieve(string key, out object value) => _dictionary.TryGetValue(key, out value);

        public bool ContainsKey(string key) => _dictionary.ContainsKey(key);

        /// <summary>
        /// No event is raised here.
        /// </summary>
        public void Clear() => _dictionary.Clear();
    }
}
