/*
 * Keeps preferences in memory in two places: a plain key-to-value cache and, per username, a
 * PreferencesCollectionDTO. Reading or storing a user's set records that username, and
 * UpdateSelectedPreference then writes the key into the plain cache and into that user's set. A
 * read or store for the right user must therefore come before an update. Clear empties both maps
 * and forgets the username, while ClearPreferencesForUser drops only one set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FenvaRex.Domain.Models.Interfaces;
using SOLRIRO.FenvaRex.Endpoints.Preferences.DTO;
using SOLRIRO.FenvaRex.Endpoints.Preferences.DTO.Response;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Adapter.Storages.Interfaces;

namespace FenvaRex.Mobile.Core.Storage.Local
{
    public class PreferencesLocalStorage : IPreferencesLocalStorage
    {
        private readonly ConcurrentDictionary<string, string> _values = new ConcurrentDictionary<string, string>();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddOrUpdate(string key, string value)
        {
            _values[key] = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Clear()
        {
            _values.Clear();
            _preferencesByUser.Clear();
            // Forgotten so that a later UpdateSelectedPreference changes only the plain cache
            // until a user is read or stored again.
            _lastUsername = null;
        }

        /// <summary>
        /// Usernames match ignoring case, so "Alice" and "alice" share one set.
        /// </summary>
        private readonly ConcurrentDictionary<string, PreferencesCollectionDTO> _preferencesByUser =
            new ConcurrentDictionary<string, PreferencesCollectionDTO>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// The user the preferences were last read or stored for; UpdateSelectedPreference writes
        /// into that user's set.
        /// </summary>
        private string _lastUsername;

        /// <summary>
        /// The stored set for the user, or null when none was stored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PreferencesCollectionDTO GetPreferencesForUser(string username)
        {
            if (username == null)
            {
                return null;
            }

            // Recorded even when no set is found, so an update after reading an unknown user finds
            // no set and only touches the plain cache.
            _lastUsername = username;
            return _preferencesByUser.TryGetValue(username, out var preferences) ? preferences : null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddOrUpdate(string username, PreferencesCollectionDTO preferences)
        {
            if (username == null)
            {
                return;
            }

            _lastUsername = username;
            // A null set can be stored; UpdateSelectedPreference then skips that user.
            _preferencesByUser[username] = preferences;
        }

        /// <summary>
        /// Sets the value of the key in the last used user's set (adding the entry when missing)
        /// and in the plain key-value cache.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateSelectedPreference(string key, IPreference<string> value)
        {
            AddOrUpdate(key, value?.Value);

            var username = _lastUsername;
            if (username == null || !_preferencesByUser.TryGetValue(username, out var preferences) || preferences == null)
            {
                return;
            }

            // Concurrent updates to the same user's set are serialized by locking the set
            // instance.
            lock (preferences)
            {
                preferences.Preferences ??= new List<PreferenceDTO>();
                // Only the first entry with an equal key is changed; later duplicates keep their
                // old value.
                var entry = preferences.Preferences.FirstOrDefault(p => p.Key == key);
                if (entry == null)
                {
                    preferences.Preferences.Add(new PreferenceDTO { Key = key, Value = value?.Value });
                }
                else
                {
                    entry.Value = value?.Value;
                }
            }
        }

        /// <summary>
        /// Returns a snapshot of the usernames; later changes to the map do not affect it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IList<string> GetStoredUsernames() => _preferencesByUser.Keys.ToList();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Task ClearPreferencesForUser(string username)
        {
            if (username != null)
            {
                _preferencesByUser.TryRemove(username, out _);
            }

            // Works synchronously, and the returned task is already completed. The recorded last
            // username is kept, so a later update finds no set for it and skips the user.
            return Task.CompletedTask;
        }
    }
}
