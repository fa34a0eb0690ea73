/*
 * Serves a user's string preferences from a per-user local store, loading the full set from the
 * remote preferences endpoint on the first read that misses. Get looks up the store by the user
 * repository's username, while InvalidateCache clears by the credentials holder's current
 * username. Save posts a single-entry collection to the endpoint and then writes that entry into
 * the store under a one-slot semaphore. GetPreferredTradingAccount matches the stored preferred
 * account id against the user's accounts, and PurgeAllCaches clears the set of every stored
 * username.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using MapsterMapper;
using FenvaRex.Domain.Adapter.Storages.Interfaces;
using FenvaRex.Domain.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Core.Services.Interfaces;
using SOLRIRO.FenvaRex.Endpoints.Preferences;
using SOLRIRO.FenvaRex.Endpoints.Preferences.DTO.Response;
using System.Linq;
using FenvaRex.Domain.Adapter.Models;
using SOLRIRO.FenvaRex.Endpoints.Preferences.DTO;

namespace FenvaRex.Domain.Adapter.Repositories {
    [SingleInstanceIoCRegistration(false)]
    public class PreferencesRepository : IPreferencesRepository, ICachedDataContainer {
        /// <summary>
        /// The endpoint is resolved lazily, only when a read misses the store or a save is sent.
        /// </summary>
        private readonly Lazy<IPreferencesEndpoint> _preferencesEndpoint;
        private readonly IMapper _mapper;
        private readonly IUserRepository _userRepository;
        private readonly ICredentialsHolderReadOnly _credentialsHolder;
        private readonly IFenvaRexService _fenvaRexService;
        private readonly IPreferencesLocalStorage _preferencesLocalStorage;
        /// <summary>
        /// Lets one caller at a time run UpdateSelectedPreference in AddOrUpdate.
        /// </summary>
        private readonly SemaphoreSlim _semaphoreSlim = new SemaphoreSlim(1, 1);

        private static Logger AnotarLogger = LogManager.GetCurrentClassLogger();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PreferencesRepository(Lazy<IPreferencesEndpoint> preferencesEndpoint, IMapper mapper, IUserRepository userRepository,
            IFenvaRexService fenvaRexService,
            ICredentialsHolderReadOnly credentialsHolder, IPreferencesLocalStorage preferencesLocalStorage)
        {
            _preferencesEndpoint = preferencesEndpoint;
            _mapper = mapper;
            _userRepository = userRepository;
            _fenvaRexService = fenvaRexService;
            _credentialsHolder = credentialsHolder;
            _preferencesLocalStorage = preferencesLocalStorage;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InvalidateCache()
        {
            // The signed-in user's stored set is dropped, so the next read fetches it from the endpoint.
            _preferencesLocalStorage.ClearPreferencesForUser(_credentialsHolder.CurrentUsername);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task<IPreference<string>> Get(string key, CancellationToken ct = default)
        {
            var username = _userRepository.GetUser().Username;
            var preferences = _preferencesLocalStorage.GetPreferencesForUser(username);
            if (preferences == null)
            {
                // On a miss the whole collection is fetched and stored, so later reads of any key
                // for this user skip the endpoint until the store is cleared.
                preferences = await _preferencesEndpoint.Value.Get().ConfigureAwait(false);
                _preferencesLocalStorage.AddOrUpdate(username, preferences);
            }

            // A missing key and a key whose value is null both give null. Otherwise the value is
            // wrapped.
            var preference = preferences.Preferences?.FirstOrDefault(p => p.Key == key);
            if (preference?.Value != null)
                return new MappablePreference<string>(key, preference.Value);

            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task Save(IPreference<string> preference)
        {
            // The changed entry is sent on its own; the local copy of the user's preferences then
            // takes the same value.
            await _preferencesEndpoint.Value.Save(new PreferencesCollectionDTO
            {
                Preferences = new List<PreferenceDTO> { new PreferenceDTO { Key = preference.Key, Value = preference.Value } }
            }).ConfigureAwait(false);
            // The store is updated only after the endpoint call returns; if that call throws, the
            // local copy keeps its old value.
            AddOrUpdate(preference.Key, preference);
        }

        public async Task<IDataResult<IAccountInformation>> GetPreferredTradingAccount()
        {
            // Ids are compared as strings: each TradingAccountId's ToString is checked against the
            // stored value, so "1042" matches id 1042. With no preference, preference?.Value is
            // null, nothing matches, and the result wraps null.
            var preference = await Get(IPreferencesRepository.PreferredTradingAccountKey).ConfigureAwait(false);
            var accounts = await _userRepository.GetUser().GetAllAccounts().ConfigureAwait(false);
            return new DataResult<IAccountInformation>(accounts.Dto
                .SelectMany(account => account.AllTradingAccounts)
                .FirstOrDefault(tradingAccount => tradingAccount.TradingAccountId.ToString() == preference?.Value));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task PurgeAllCaches(CancellationToken ct)
        {
            // The usernames are read once, then each user's set is cleared in turn, one await
            // after another.
            var allUsernames = _preferencesLocalStorage.GetStoredUsernames();
            foreach (var username in allUsernames)
                await _preferencesLocalStorage.ClearPreferencesForUser(username).ConfigureAwait(false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddOrUpdate(string key, IPreference<string> value)
        {
            // Wait blocks the calling thread, even when reached from the async Save.
            _semaphoreSlim.Wait();
            _preferencesLocalStorage.UpdateSelectedPreference(key, value);
            _semaphoreSlim.Release();
        }
    }
}
