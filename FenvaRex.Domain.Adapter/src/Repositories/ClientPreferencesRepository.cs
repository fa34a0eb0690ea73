/*
 * Reads preferences from a local key-value store that is filled from the preferences endpoint when
 * first needed, and writes through to the endpoint before touching the store. Get triggers a fetch
 * unless one has already completed, then parses the stored text into the requested type. Save and
 * Delete call the endpoint first, update the store only if that call returns, and then raise the
 * change event. ClearData resets both the flag and the store, so the next Get fetches again.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Adapter.Models;
using FenvaRex.Domain.Adapter.Storages.Interfaces;
using FenvaRex.Domain.EventArguments;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Endpoints.Preferences;
using SOLRIRO.FenvaRex.Endpoints.Preferences.DTO;
using SOLRIRO.FenvaRex.Endpoints.Preferences.DTO.Response;

namespace FenvaRex.Domain.Adapter.Repositories
{
    /// <summary>
    /// The client's preferences on the server, held in the local storage once fetched; a saved or
    /// deleted preference goes to the server and the storage, and tells the listeners.
    /// </summary>
    [SingleInstanceIoCRegistration]
    public class ClientPreferencesRepository : IClientPreferencesRepository
    {
        private readonly Lazy<IPreferencesEndpoint> _preferencesEndpoint;
        private readonly IClientPreferencesLocalStorage _clientPreferencesLocalStorage;
        /// <summary>
        /// Set only after a fetch has stored its result, so a fetch that throws leaves it false and
        /// the next Get tries again.
        /// </summary>
        private bool _fetched;

        public ClientPreferencesRepository(Lazy<IPreferencesEndpoint> preferencesEndpoint, IClientPreferencesLocalStorage clientPreferencesLocalStorage)
        {
            _preferencesEndpoint = preferencesEndpoint;
            _clientPreferencesLocalStorage = clientPreferencesLocalStorage;
        }

        public event EventHandler<ClientPreferenceChangedEventArgs> ClientPreferenceChanged;

        public async Task<IPreference<T>> Get<T>(string key, CancellationToken cancellationToken = default)
        {
            await FetchData(false, cancellationToken).ConfigureAwait(false);
            var value = _clientPreferencesLocalStorage.GetValue(key);
            // A key that is not stored gives null rather than a default value.
            return value == null ? null : new MappablePreference<T>(key, Parse<T>(value));
        }

        /// <summary>
        /// A stored text as the preference's type (a nullable one as its value's): an enum by its name, a list or object as JSON.
        /// </summary>
        private static T Parse<T>(string value)
        {
            // A nullable type is parsed as its underlying type, so "5" read as int? gives 5.
            var type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            // Enum names match without regard to case, so "sell" gives Sell; an unknown name
            // throws.
            if (type.IsEnum)
                return (T)Enum.Parse(type, value, ignoreCase: true);
            if (value is T text)
                return text;
            // Convertible types are parsed with the invariant culture, so "1.5" becomes 1.5 on any
            // device; every other type is read as JSON.
            return typeof(IConvertible).IsAssignableFrom(type)
                ? (T)Convert.ChangeType(value, type, CultureInfo.InvariantCulture)
                : Newtonsoft.Json.JsonConvert.DeserializeObject<T>(value);
        }

        public async Task<bool> Save<T>(string key, T value)
        {
            // The same invariant text is sent, stored and reported, so a saved 1.5 is stored as
            // "1.5" and parses back the same way.
            var text = Convert.ToString(value, CultureInfo.InvariantCulture);
            await _preferencesEndpoint.Value.Save(new PreferencesCollectionDTO { Preferences = [new PreferenceDTO { Key = key, Value = text }] }).ConfigureAwait(false);
            _clientPreferencesLocalStorage.AddOrUpdate(new System.Collections.Generic.Dictionary<string, string> { [key] = text });
            ClientPreferenceChanged?.Invoke(this, new ClientPreferenceChangedEventArgs(key, text));
            return true;
        }

        public async Task<bool> Delete(string key)
        {
            await _preferencesEndpoint.Value.Delete(key).ConfigureAwait(false);
            _clientPreferencesLocalStorage.RemoveValue(key);
            ClientPreferenceChanged?.Invoke(this, new ClientPreferenceChangedEventArgs(key));
            return true;
        }

        public Task ClearData()
        {
            _fetched = false;
            _clientPreferencesLocalStorage.Clear();
            return Task.CompletedTask;
        }

        /// <summary>
        /// Fetches once, or again when hard.
        /// </summary>
        public async Task FetchData(bool hardFetch, CancellationToken cancellationToken = default)
        {
            if (_fetched && !hardFetch)
                return;
            var preferences = await _preferencesEndpoint.Value.Get().ConfigureAwait(false);
            // A null response or list stores nothing, and a response that repeats a key makes
            // ToDictionary throw before _fetched is set.
            _clientPreferencesLocalStorage.AddOrUpdate((preferences?.Preferences ?? []).ToDictionary(p => p.Key, p => p.Value));
            _fetched = true;
        }
    }
}
