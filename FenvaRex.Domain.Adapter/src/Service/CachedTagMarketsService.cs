/*
 * Keeps a JSON document in storage that maps tag ids to the market ids fetched for them, one entry
 * per tag, result limit and trading account type of the current user. SaveIntoCache adds an entry
 * only when no entry with the same three values exists, so the first saved market list for that
 * combination stays. GetCachedMarkets looks up the tag for the current account type and gets the
 * market details from the market cache service by the stored ids. Entries expire two hours after
 * the document was first created, or at once when any of their markets has expired.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FenvaRex.Domain.Adapter.Models;
using FenvaRex.Domain.Adapter.Service.Interfaces;
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Domain.Repositories.Interfaces;
using Newtonsoft.Json;
using SOLRIRO.FenvaRex.Endpoints.Market.DTO.Response;
using SOLRIRO.Shared.Abstractions.Storage;

namespace FenvaRex.Domain.Adapter.Service
{
    public class CachedTagMarketsService : ICachedTagMarketsService
    {
        private readonly ICachedMarketsService _cachedMarketsService;
        private readonly IStorage _storage;
        private readonly IUserRepository _userRepository;
        public CachedTagMarketsService(  IStorage storage,  ICachedMarketsService cachedMarketsService, IUserRepository userRepository)
        {
            _storage = storage;
            _cachedMarketsService = cachedMarketsService;
            _userRepository = userRepository;
        }
        /// <summary>
        /// Fixed, unlike the market cache's configurable age.
        /// </summary>
        public TimeSpan MaxAge => TimeSpan.FromHours(2);
        /// <summary>
        /// The storage key, equal to the name CachedTagMarketsInfo.
        /// </summary>
        public string LocalStorageKey { get; } = typeof(CachedTagMarketsInfo).Name;
        /// <summary>
        /// Adds one entry for tagId, maxResults and the current account type, unless a matching
        /// entry already exists.
        /// </summary>
        /// <summary>
        /// The stored entry of the tag for the current account type, with its markets from the
        /// market cache (expired with them); null when the tag is not stored.
        /// </summary>
        public CachedTagMarketsInfo GetCachedMarkets(int tagId)
        {
            var stored = _storage.GetValueOrDefault<string>(LocalStorageKey);
            var cache = string.IsNullOrEmpty(stored) ? null : JsonConvert.DeserializeObject<CachedTagMarketsInfo>(stored);
            // The account type is read from the current user's trading account on every call, so
            // switching accounts selects other entries.
            var accountType = _userRepository.GetUser().CurrentTradingAccount.TradingAccountType;
            // The result limit is not part of this match: the first entry for the tag and account
            // type wins, whatever limit it was saved with.
            var entry = cache?.TagsWithMarkets?.FirstOrDefault(pair => pair.TagsIds.Contains(tagId) && pair.AccountType == accountType);
            if (entry == null)
                return null;
            var markets = _cachedMarketsService.GetCachedMarketsByIds(entry.MarketsIds).ToList();
            return new CachedTagMarketsInfo
            {
                RequestedNumber = entry.MaxResults, MarketsIds = entry.MarketsIds,
                ExpiryTime = markets.Any(market => market.HasExpired()) ? DateTime.MinValue : cache.CreatedAt.UtcDateTime + MaxAge,
                MarketsList = markets.Select(market => market.ApiMarketInformation).ToList()
            };
        }

        /// <summary>
        /// Only the market ids are stored here, in the given order; the market details themselves
        /// belong to the market cache.
        /// </summary>
        public void SaveCacheMarkets(int tagId, int maxResults, IList<CachedApiMarketInformationDto> cachedMarkets) =>
            SaveIntoCache(tagId, maxResults, cachedMarkets.Select(market => market.ApiMarketInformation.MarketId).ToArray());

        public void SaveIntoCache(int tagId, int maxResults, int[] fetchedMarketsIds)
        {
            // The lambda receives the current stored text (named key) and returns the JSON that
            // replaces it.
            _storage.TryUpdateStore(LocalStorageKey, key =>
            {
                CachedTagMarketsInfo result;
                var accountType = _userRepository.GetUser().CurrentTradingAccount.TradingAccountType;
                if (string.IsNullOrEmpty(key))
                {
                    result = new CachedTagMarketsInfo()
                    {
                        CreatedAt = DateTimeOffset.UtcNow,
                        TagsWithMarkets = new List<TagMarketsPair>()
                    };
                    result.TagsWithMarkets.Add(new TagMarketsPair()
                    {
                        TagsIds = new []{tagId}, MarketsIds = fetchedMarketsIds, MaxResults = maxResults,
                        AccountType = accountType
                    });
                }
                else
                {
                    result = JsonConvert.DeserializeObject<CachedTagMarketsInfo>(key);
                    // An unreadable or entry-less document is replaced by a new one with a fresh
                    // CreatedAt, which restarts the two-hour expiry of every entry.
                    if (result == null || result.TagsWithMarkets == null)
                    {
                        result = new CachedTagMarketsInfo()
                        {
                            CreatedAt = DateTimeOffset.UtcNow,
                            TagsWithMarkets = new List<TagMarketsPair>()
                        };
                       result.TagsWithMarkets.Add(new TagMarketsPair()
                        {
                            TagsIds = new []{tagId}, MarketsIds = fetchedMarketsIds, MaxResults = maxResults,
                            AccountType = accountType
                        });
                    }
                    else
                    {
                        var isFound = false;
                        foreach (var tagMarketMapper in result.TagsWithMarkets)
                        {
                            // For example, an entry for tag 7, limit 10 and this account type
                            // blocks a second save with the same three values, so newer market ids
                            // are not written; saving tag 7 with limit 20 adds a second entry.
                            if (tagMarketMapper.TagsIds.Contains(tagId) && tagMarketMapper.MaxResults == maxResults && tagMarketMapper.AccountType == accountType)
                            {
                                isFound = true;
                                break;
                            }
                        }

                        if (isFound == false)
                        {
                            result.TagsWithMarkets.Add(new TagMarketsPair()
                            {
                                TagsIds = new[]{tagId}, MarketsIds = fetchedMarketsIds, MaxResults = maxResults,
                                AccountType =   accountType
                            });
                        }
                        
                    }
                }

                // CreatedAt is carried over unchanged on later saves, so entries added later age
                // from the document's creation.
                var jsonString = JsonConvert.SerializeObject(result);
                return jsonString;
            });
        }
    }
}
