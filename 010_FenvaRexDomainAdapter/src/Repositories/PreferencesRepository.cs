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

namespace FenvaRex.Domain.Adapter.Repositories {
    [SingleInstanceIoCRegistration(false)]
    public class PreferencesRepository : IPreferencesRepository, ICachedDataContainer {
        private readonly Lazy<IPreferencesEndpoint> _preferencesEndpoint;
        private readonly IMapper _mapper;
        private readonly IUserRepository _userRepository;
        private readonly ICredentialsHolderReadOnly _credentialsHolder;
        private readonly IFenvaRexService _fenvaRexService;
        private readonly IPreferencesLocalStorage _preferencesLocalStorage;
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
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task<IPreference<string>> GetPreferenceAsync(string key, CancellationToken ct)
        {
            // Preferences are cached per logged-in user name. The local store is read first, and
            // the endpoint is called only when it returns null. The fetched set is then stored for
            // that user so later reads skip the network.
            var username = await _userRepository.GetLoggedInUserName();
            var preferences = _preferencesLocalStorage.GetPreferencesForUser(username);
            if (preferences == null)
            {
                preferences = await _preferencesEndpoint.Value.GetAll().ConfigureAwait(false);
                _preferencesLocalStorage.AddOrUpdate(username, preferences);
            }

            // A missing key and a key whose entry is null both give null. Otherwise the entry's
            // "value" field is wrapped.
            if (preferences.Preferences.ContainsKey(key) && preferences.Preferences[key] != null)
                return new MappablePreference<string>(key, preferences.Preferences[key]["value"]);

            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task SetPreferenceAsync(IPreference<string> preference, CancellationToken ct)
        {
            var user = await _userRepository.GetLoggedInUserAccountInformation();
            // TryAdd returns false when the key already exists on the account's preferences, so
            // this path never overwrites a preference. That case is logged and nothing is sent.
            bool settingsSaved = user.Preferences.TryAdd(preference.Key, preference.Value);
            if (!settingsSaved)
            {
                AnotarLogger.Error($"PreferencesRepository Exception for SetPreferenceAsync Token key {preference.Key}. Value {preference.Value}.");
                return;
            }

            // The whole preference set is sent, not just the changed entry. The local copy is
            // updated only with the value the server returns for this key.
            var result = await _preferencesEndpoint.Value.SetAll(user.Preferences as PreferencesDTO);
            if (result != null && result.Preferences.ContainsKey(preference.Key))
                AddOrUpdate(preference.Key, new MappablePreference<string>(preference.Key, result.Preferences[preference.Key]["value"]));

            // Drops the cached account so the next read sees the new preferences.
            await _userRepository.InvalidateCachedUser();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task PurgeAllCaches(CancellationToken ct)
        {
            // Clears the local preferences of every stored user, not only the logged-in one.
            var allUsernames = await _userRepository.GetAllStoredUsernames().ConfigureAwait(false);
            foreach (var username in allUsernames)
                await _preferencesLocalStorage.ClearPreferencesForUser(username).ConfigureAwait(false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddOrUpdate(string key, IPreference<string> value)
        {
            // Only one caller at a time writes a selected preference to the local store.
            _semaphoreSlim.Wait();
            _preferencesLocalStorage.UpdateSelectedPreference(key, value);
            _semaphoreSlim.Release();
        }
    }
}
