/*
 * Keeps key/value items from a messages endpoint in a local storage that serves as their cache,
 * and answers reads by key from that storage. LoadInterestingItems fetches the items for the main
 * account's operator and runs them through an override handler. It then stores them together with
 * that operator id. GetInterestingItem instead reads another operator's item straight from the
 * server and leaves the cache alone. Typed accessors turn a stored string into a bool, an int, a
 * dictionary or any T. InvalidateCache empties the storage.
 */
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using FenvaRex.Domain.Exceptions;
using FenvaRex.Domain.Extensions;
using FenvaRex.Domain.Interfaces;
using SOLRIRO.FenvaRex.Endpoints.Messages;
using SOLRIRO.FenvaRex.Endpoints.Messages.DTO;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Adapter.Deserializers.Interfaces;
using FenvaRex.Domain.Adapter.Service.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Domain.Adapter.Storages.Interfaces;
using Newtonsoft.Json;
using NLog;
using SOLRIRO.FenvaRex.Common;
using System.ComponentModel;

namespace FenvaRex.Domain.Adapter.Repositories
{
    [SingleInstanceIoCRegistration]
    public partial class InterestingItemsRepository :
        IInterestingItemsRepository,
        IInterestingRetrieveActions,
        ICachedDataContainer
    {
        /// <summary>
        /// Sent as the application id with each request for items.
        /// </summary>
        private const int ClientApplicationId = 1;

        private static Logger AnotarLogger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Lazy, so the endpoint is only created on the first server call, not when the repository
        /// is built.
        /// </summary>
        private readonly Lazy<IMessagesEndpoint> _messagesEndpoint;
        private readonly IUserRepository _userRepository;
        private readonly ICulturesRepository _culturesRepository;
        private readonly ICiDictionaryFormatDeserializer _ciDictionaryFormatDeserializer;
        private readonly IInterestingItemsOverrideHandler _interestingItemsOverrideHandler;
        private readonly IInterestingItemsLocalStorage _interestingItemsLocalStorage;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public InterestingItemsRepository(Lazy<IMessagesEndpoint> messagesEndpoint,
            IUserRepository userRepository,
            ICulturesRepository culturesRepository,
            ICiDictionaryFormatDeserializer ciDictionaryFormatDeserializer,
            IInterestingItemsOverrideHandler interestingItemsOverrideHandler,
            IInterestingItemsLocalStorage interestingItemsLocalStorage)
        {
            _messagesEndpoint = messagesEndpoint;
            _userRepository = userRepository;
            _culturesRepository = culturesRepository;
            _ciDictionaryFormatDeserializer = ciDictionaryFormatDeserializer;
            _interestingItemsOverrideHandler = interestingItemsOverrideHandler;
            _interestingItemsLocalStorage = interestingItemsLocalStorage;

            LoadInterestingItemsFromLocalStorage();
        }

        /// <summary>
        /// The local storage is the cache: reading it once loads what an earlier session stored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadInterestingItemsFromLocalStorage() => _interestingItemsLocalStorage.GetInterestingItems();

        public bool AreInterestingItemsLoaded => _interestingItemsLocalStorage.AreInterestingItemsLoaded;
        private int AccountOperatorIdForMainAccount => _userRepository.GetUser().AccountInformation.AccountOperatorId;

        /// <summary>
        /// Keys come out in storage order; duplicates in storage are kept.
        /// </summary>
        public IList<string> GetKeys() => _interestingItemsLocalStorage.GetInterestingItems().Select(item => item.Key).ToList();

        public Task<bool> LoadInterestingItems() => GetInterestingItemsFromAPIAsync();

        /// <summary>
        /// Another account operator's item is read from the server, without touching the cache.
        /// </summary>
        public async Task<string> GetInterestingItem(string interestingItem, int accountOperatorId)
        {
            var response = await _messagesEndpoint.Value.GetInterestingItemsAsync(ClientApplicationId, accountOperatorId);
            // A null response, null translations or a missing key all give null; with duplicate
            // keys the first one wins.
            return response?.Translations?.FirstOrDefault(translation => translation.Key == interestingItem)?.Value;
        }

        /// <summary>
        /// Null for a missing key; the typed accessors below build on this.
        /// </summary>
        public string GetItem(string key) =>
            _interestingItemsLocalStorage.GetInterestingItems().FirstOrDefault(item => item.Key == key)?.Value;

        /// <summary>
        /// The item as a T: a simple value through its converter, an item that holds a JSON object (a banner's, a screen's data) read as one.
        /// </summary>
        public T GetItem<T>(string key)
        {
            var value = GetItem(key);
            var converter = TypeDescriptor.GetConverter(typeof(T));
            // A missing key gives default(T); a type whose converter reads strings is converted
            // invariantly, e.g. "42" as int gives 42, and any other type is read as JSON; a
            // malformed value throws.
            return value == null ? default : converter.CanConvertFrom(typeof(string)) ? (T)converter.ConvertFromInvariantString(value) : JsonConvert.DeserializeObject<T>(value);
        }

        public bool IsToolTipSuppressed => GetItemAsBool(global::FenvaRex.Domain.Constants.InterestingItems.IsToolTipSuppressed);

        /// <summary>
        /// Parsing ignores case, so "True" gives true; a missing or unreadable value gives false.
        /// </summary>
        public bool GetItemAsBool(string key) => bool.TryParse(GetItem(key), out var value) && value;

        /// <summary>
        /// A missing or non-numeric value gives 0, the same as a stored "0".
        /// </summary>
        public int GetItemAsInt(string key) => int.TryParse(GetItem(key), out var value) ? value : 0;

        /// <summary>
        /// A missing key passes null to the deserializer.
        /// </summary>
        public Dictionary<string, string> GetItemFromCiDictionaryFormat(string key) => _ciDictionaryFormatDeserializer.Deserialize(GetItem(key));

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InvalidateCache()
        {
            _interestingItemsLocalStorage.Clear();
        }

        private async Task<bool> GetInterestingItemsFromAPIAsync()
        {
            AnotarLogger.Trace("GetInterestingItemsFromAPIAsync of Ringer");

            int accountOperatorId = AccountOperatorIdForMainAccount;
            // The operator id is read before the await, so the items are stored under the operator
            // that was current when the request was made.
            var response = await _messagesEndpoint.Value.GetInterestingItemsAsync(1, accountOperatorId);

            // An empty or missing list returns false and leaves the cache as it was.
            if (response?.Translations == null || response.Translations.Length < 1)
            {
                AnotarLogger.Trace("GetInterestingItemsFromAPIAsync of Ringer no Translation");
                return false;
            }

            AnotarLogger.Trace("GetInterestingItemsFromAPIAsync of Ringer before parseKeyValuePairs");

            // Pairs go to the handler as "key:value" strings; if it returns null the raw
            // translations are used, and duplicate keys then make ToDictionary throw.
            var parsedItems =
                _interestingItemsOverrideHandler.ParseKeyValuePairs(response.Translations.Select(t => t.Key + ":" + t.Value)) ?? response.Translations.ToDictionary(api => api.Key, api => api.Value);
            AddInterestingItemsToCache(parsedItems, accountOperatorId);
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddInterestingItemsToCache(Dictionary<string, string> translationKeyValuePairs, int accountOperatorId)
        {
            // The handler is run again over its input, so on the load path it sees pairs it has
            // already parsed once; a null result keeps the input unchanged.
            Dictionary<string, string> dictionary =
                _interestingItemsOverrideHandler.ParseKeyValuePairs(translationKeyValuePairs.Select(tkv => tkv.Key + ":" + tkv.Value))
                ?? translationKeyValuePairs;

            var interestingItems = dictionary.Select(tkv => new ApiClientApplicationMessageTranslationDTO { Key = tkv.Key, Value = tkv.Value }).ToList();

            // Items are stored before the operator id, so the id is only recorded once items are
            // in place.
            _interestingItemsLocalStorage.SetInterestingItems(interestingItems);
            _interestingItemsLocalStorage.SetAccountOperatorId(accountOperatorId);
        }
    }
}
