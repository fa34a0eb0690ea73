/*
 * Keeps fetched market information as one JSON document in storage and reads single markets back
 * with an expiry. SaveIntoCache merges markets into the document one at a time, replacing a market
 * with the same id or appending a new one, while the document's creation time stays as first set.
 * GetCachedMarket deserializes the whole document on each call and stamps the found market with
 * that creation time plus MaxAge. MaxAge comes from the interesting-items plugin under the same
 * name as the storage key, falling back to two hours.
 */
using System;
using System.Linq;
using FenvaRex.Domain.Adapter.Models;
using FenvaRex.Domain.Adapter.Service.Interfaces;
using System.Collections.Generic;
using FenvaRex.Domain.Interfaces.Plugins;
using Newtonsoft.Json;
using NLog;
using SOLRIRO.FenvaRex.Endpoints.Market.DTO.Response;
using SOLRIRO.Shared.Abstractions.Storage;
using SOLRIRO.FenvaRex.Endpoints.Market.DTO;

namespace FenvaRex.Domain.Adapter.Service
{
    public class CachedMarketService : ICachedMarketsService
    {
        private const int DefaultCacheMaxAgeInHours = 2;
        private readonly IInterestingItemsPlugin _interestingItemsPlugin;
        private static readonly Logger AnotarLogger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Serves as both the storage key and the interesting-item name, and equals the name
        /// CachedApiMarketInformationDto.
        /// </summary>
        public string LocalStorageKey { get; } = typeof(CachedApiMarketInformationDto).Name;
        private readonly IStorage _storage;
        private readonly string _errorMessage;
        /// <summary>
        /// Keeps the missing-setting error to one log line per instance.
        /// </summary>
        private bool _loggedMissingKVPForMarketCacheMaxAge;

        public CachedMarketService(IInterestingItemsPlugin interestingItemsPlugin, IStorage storage)
        {
            _interestingItemsPlugin = interestingItemsPlugin;
            _storage = storage;
            _errorMessage = "Error reading the Market Cache Max Age TimeSpan from the Key Value Pairs";

            LogErrorForMissingKVPForMarketCacheMaxAgeIfRequired();
        }

        /// <summary>
        /// The interesting item named by the storage key (read as it is asked for: the items come with the log-in), the
        /// 2-hour default while it is missing.
        /// </summary>
        public TimeSpan MaxAge => _interestingItemsPlugin.TryGetValue(LocalStorageKey, Guid.Empty, out TimeSpan maxAge) ? maxAge : TimeSpan.FromHours(DefaultCacheMaxAgeInHours);

        public void SaveIntoCache(IList<ApiMarketInformationDTO> fetchedMarkets)
        {
            foreach (var apiMarketInformationDto in fetchedMarkets)
            {
                // Each market is its own read-modify-write of the stored text: the lambda gets the
                // current stored value (named key) and returns the JSON that replaces it.
                _storage.TryUpdateStore(LocalStorageKey , key =>
                {
                    CachedApiMarketInformationDto result;
                    if (string.IsNullOrEmpty(key))
                    {
                        result = new CachedApiMarketInformationDto()
                        {
                            CreatedAt = DateTimeOffset.UtcNow,
                            MarketsInformation = Array.Empty<ApiMarketInformationDTO>()
                        };
                    }
                    else
                    {
                        result = JsonConvert.DeserializeObject<CachedApiMarketInformationDto>(key);
                        // Content that deserializes to null or holds no markets starts a new
                        // document with a fresh CreatedAt, so expiry restarts from now.
                        if (result == null || result.MarketsInformation.Length == 0)
                        {
                            result = new CachedApiMarketInformationDto()
                            {
                                CreatedAt = DateTimeOffset.UtcNow,
                                MarketsInformation = Array.Empty<ApiMarketInformationDTO>()
                            };
                        }
                    }

                    if (result.MarketsInformation.Any(market => market.MarketId == apiMarketInformationDto.MarketId))
                    {
                        // Finds the position of the first market with this id so it can be
                        // overwritten in place; the Any check above guarantees a match.
                        var index = 0;
                        foreach (var market in result.MarketsInformation)
                        {
                            if (market.MarketId == apiMarketInformationDto.MarketId)
                            {
                                break;
                            }

                            index++;
                        }

                        result.MarketsInformation[index] = apiMarketInformationDto;
                    }
                    else
                    {
                        // Appending copies the array into a new one each time.
                        result.MarketsInformation = result.MarketsInformation.Append(apiMarketInformationDto).ToArray();
                    }

                    var jsonString = JsonConvert.SerializeObject(result);
                    return jsonString;
                });
            }
        }

        /// <summary>
        /// The stored market, expiring MaxAge after the stored cache was created; null when it is not stored.
        /// </summary>
        public CachedApiMarketInformationDto GetCachedMarket(int marketId, string group)
        {
            var stored = _storage.GetValueOrDefault<string>(LocalStorageKey);
            var cache = string.IsNullOrEmpty(stored) ? null : JsonConvert.DeserializeObject<CachedApiMarketInformationDto>(stored);
            var market = cache?.MarketsInformation?.FirstOrDefault(m => m.MarketId == marketId);
            // All markets share the document's CreatedAt: with a cache created at 10:00 and a
            // 2-hour MaxAge, a market saved at 11:30 still expires at 12:00.
            return market == null ? null : new CachedApiMarketInformationDto(market) { ExpiryTime = cache.CreatedAt.UtcDateTime + MaxAge };
        }

        /// <summary>
        /// Saves the one wrapped market through the same merge.
        /// </summary>
        public void SaveCacheMarkets(CachedApiMarketInformationDto cachedMarket) => SaveIntoCache(new[] { cachedMarket.ApiMarketInformation });

        private void LogErrorForMissingKVPForMarketCacheMaxAgeIfRequired()
        {
            // This is the same lookup MaxAge uses; a missing setting is logged as an error here,
            // while MaxAge quietly falls back to two hours.
            var presentInKvp = _interestingItemsPlugin.TryGetValue(LocalStorageKey, Guid.Empty, out TimeSpan maxAge);
            if (!presentInKvp && !_loggedMissingKVPForMarketCacheMaxAge)
            {
                AnotarLogger.Error(_errorMessage);
                _loggedMissingKVPForMarketCacheMaxAge = true;
            }
        }
    }
}
