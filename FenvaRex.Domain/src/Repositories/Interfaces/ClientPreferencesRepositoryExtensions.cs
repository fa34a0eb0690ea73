using System;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Constants;
using FenvaRex.Domain.EventArguments;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Repositories.Interfaces
{
    /// <summary>
    /// Reads of the client preferences held once fetched, with a value to fall back on, and the
    /// changes of one preference as they happen.
    /// </summary>
    public static class ClientPreferencesRepositoryExtensions
    {
        /// <summary>
        /// Fetches the preferences from the server again.
        /// </summary>
        public static Task SyncDataWithNetwork(this IClientPreferencesRepository repository) => repository.FetchData(true);

        public static Task<IPreference<T>> GetPreferenceCachedAsync<T>(this IClientPreferencesRepository repository, string key, CancellationToken ct) =>
            repository.Get<T>(key, ct);

        public static async Task<T> GetPreferenceValueOrDefaultCachedAsync<T>(this IClientPreferencesRepository repository, string key, T defaultValue)
        {
            var preference = await repository.Get<T>(key).ConfigureAwait(false);
            return preference == null ? defaultValue : preference.Value;
        }

        /// <summary>
        /// Whether the client has accepted the signals T&amp;C: not agreed while the preference is unset.
        /// </summary>
        public static async Task<IPreference<bool>> HasViewedSignalsTermsAndConditions(this IClientPreferencesRepository repository) =>
            await repository.Get<bool>(ClientPreferencesKeys.SignalsTermsAndConditions).ConfigureAwait(false)
            ?? new Models.Preference<bool>(ClientPreferencesKeys.SignalsTermsAndConditions, false);

        public static T GetPreferenceValueOrDefaultCached<T>(this IClientPreferencesRepository repository, string key, T defaultValue) =>
            repository.GetPreferenceValueOrDefaultCachedAsync(key, defaultValue).GetAwaiter().GetResult();

        public static IObservable<ClientPreferenceChangedEventArgs> CreatePreferenceObserver(this IClientPreferencesRepository repository, string key) =>
            Observable.FromEventPattern<ClientPreferenceChangedEventArgs>(
                    handler => repository.ClientPreferenceChanged += handler,
                    handler => repository.ClientPreferenceChanged -= handler)
                .Select(change => change.EventArgs)
                .Where(change => change.Key == key);
    }
}
