/*
 * Loads markets through a read-through cache. Lookups by id and by tag first read cached entries,
 * then use four freshness flags to decide whether to answer from cache, fetch and wait, or answer
 * from cache while a background fetch refreshes it. Fetched markets go through SaveIntoCache,
 * which writes every market into the per-id cache and, for tag loads, also stores the list under
 * its tag, so a tag load also fills the entries GetMarketsByIds reads. Search bypasses the cache.
 * Every path ends by wrapping the market DTOs in an aggregate from the factory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Adapter.Models;
using FenvaRex.Domain.Adapter.Service.Interfaces;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Inputs.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using MapsterMapper;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Endpoints.Market.DTO.Response;
using SOLRIRO.FenvaRex.Endpoints.Market.DTO;

namespace FenvaRex.Domain.Adapter.Repositories
{
    [SingleInstanceIoCRegistration(false)]
    public class MarketsRepository : IMarketsRepository
    {
        private readonly IInterestingItemsRepository _interestingItemsRepository;
        private readonly IMarketsAggregateFactory _marketsFactory;
        private readonly IUserRepository _userRepository;
        private readonly IMarketsAPIService _marketsApiService;
        private readonly IMapper _mapper;
        private readonly ICachedMarketsService _cachedMarketsService;
        private readonly ICachedTagMarketsService _cachedTagMarketsService;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MarketsRepository(IInterestingItemsRepository interestingItemsRepository,
            IMarketsAggregateFactory marketsFactory,
            IUserRepository userRepository,
            IMarketsAPIService marketsApiService,
            IMapper mapper,
            ICachedMarketsService cachedMarketsService,
            ICachedTagMarketsService cachedTagMarketsService)
        {
            _interestingItemsRepository = interestingItemsRepository;
            _marketsFactory = marketsFactory;
            _userRepository = userRepository;
            _marketsApiService = marketsApiService;
            _mapper = mapper;
            _cachedMarketsService = cachedMarketsService;
            _cachedTagMarketsService = cachedTagMarketsService;
        }

        public async Task<IMarketsAggregate> GetMarketsByIds(IList<int> marketsIds, CancellationToken token = default)
        {
            const string group = "basic";
            // Holds only the ids that hit the "basic" cache group, in request order; misses are
            // skipped, so its length shows how many requested markets the cache can serve.
            var cachedMarkets = new List<CachedApiMarketInformationDto>();
            foreach (var marketId in marketsIds)
            {
                var cachedMarket = _cachedMarketsService.GetCachedMarket(marketId, group);
                if (cachedMarket != null)
                    cachedMarkets.Add(cachedMarket);
            }

            // The four flags are: nothing cached, some ids missing, any entry expired, and any
            // entry asking for a server refresh. SwitchOne picks one of the five delegates below
            // from these flags, and its task is awaited here. Example: ids 5 and 7 with only 5
            // cached give Count 1 against 2, so the first flag is false and the second is true;
            // with both cached and fresh, all four flags are false.
            var loadedMarkets = await new[]
            {
                cachedMarkets.Count == 0, cachedMarkets.Count != marketsIds.Count,
                cachedMarkets.Any(cm => cm.HasExpired()), cachedMarkets.Any(cm => cm.ShouldBeRequestedFromServer())
            }.SwitchOne<Task<IList<ApiMarketInformationDTO>>>(
                    () =>
                    {
                        // Return markets from cache
                        return Task.FromResult<IList<ApiMarketInformationDTO>>(cachedMarkets
                            .Select(market => market.ApiMarketInformation)
                            .ToList());
                    },
                    async () =>
                    {
                        // Ids go to the service as one array, and the answer is stored with tagId
                        // -1, so only per-id entries are refreshed.
                        var markets =
                            await _marketsApiService.GetMarketsByIds(marketsIds.ToArray(), token);
                        SaveIntoCache(-1, marketsIds.Count, markets);
                        return markets;
                    },
                    async () =>
                    {
                        // Request update and Waiting for the result
                        var apiMarkets =
                            await _marketsApiService.GetMarketsByIds(marketsIds.ToArray(), token);
                        SaveIntoCache(-1, marketsIds.Count, apiMarkets);
                        return apiMarkets;
                    },
                    async () =>
                    {
                        // Return cached result, request update from the server without waiting
#pragma warning disable 4014
                        _marketsApiService.GetMarketsByIds(marketsIds.ToArray(), token)
#pragma warning restore 4014
                            .ContinueWith(result =>
                            {
                                try
                                {
                                    // A cancelled or faulted fetch is turned into an exception so
                                    // that the catch swallows it before Result is read. The cache
                                    // keeps its old entries, and the caller, who already has
                                    // cached data, never sees the failure.
                                    if (result.IsCanceled || result.IsFaulted)
                                        throw new Exception();
                                    SaveIntoCache(-1, marketsIds.Count, result.Result);
                                }
                                catch
                                {
                                    // ignored
                                }
                            }, TaskScheduler.Default);
                        return cachedMarkets
                            .Select(market => market.ApiMarketInformation)
                            .ToList();
                    },
                    async () =>
                    {
                        // Return result or cached but Update cache
                        var apiMarkets =
                            await _marketsApiService.GetMarketsByIds(marketsIds.ToArray(), token);
                        SaveIntoCache(-1, marketsIds.Count, apiMarkets);
                        return apiMarkets;
                    })
                .ConfigureAwait(false);

            // The aggregate is built from the DTO list chosen above; its order follows the cache
            // (request order) or the service answer, depending on the branch taken.
            IMarketsAggregate marketsAggregate = _marketsFactory.CreateNew(
                markets: loadedMarkets);
            return marketsAggregate;
        }

        public async Task<IMarket> GetMarketById(int marketId, CancellationToken token = default)
        {
            var markets = await GetMarketsByIds(new[] {marketId}, token);
            // Reuses the list path with a one-element array, so a single lookup follows the same
            // cache and refresh rules; the first market of the aggregate is returned.
            return markets.GetMarkets()[0];
        }

        public async Task<IMarketsAggregate> GetPopularMarkets(int popularMarketsCount = 20, CancellationToken token = default)
        {
            // The tag id is fixed here; popularMarketsCount becomes maxResult, which is 20 unless
            // the caller passes another value.
            const int popularMarketTagId = 1000374;
            return await GetMarketsByTagId(popularMarketTagId, popularMarketsCount, token);
        }

        public async Task<IMarketsAggregate> GetMarketsByTagId(int tagId, int maxResult = 100, CancellationToken token = default)
        {
            var cachedMarkets = _cachedTagMarketsService.GetCachedMarkets(tagId);

            // With no cached entry, the first flag is true. MarketCount != maxResult then compares
            // null with an int and is also true, and the last two flags compare null with true and
            // are false. Example: an entry stored for 20 markets and asked for with maxResult 100
            // sets the second flag.
            var loadedMarkets = await new[]
            {
                cachedMarkets == null,
                cachedMarkets?.MarketCount != maxResult,
                cachedMarkets?.HasExpired() == true,
                cachedMarkets?.ShouldBeRequestedFromServer() == true
            }.SwitchOne(
                    () =>
                    {
                        // Return markets from cache
                        return Task.FromResult(cachedMarkets.MarketsList);
                    },
                    async () =>
                    {
                        // Fetches with the requested maxResult and stores the list under this tag
                        // and count, which also refreshes each market's per-id entry.
                        var markets =
                            await _marketsApiService.GetMarketsByTagId(tagId: tagId, maxResult: maxResult, token);
                        SaveIntoCache(tagId, maxResult, markets);
                        return markets;
                    },
                    async () =>
                    {
                        // Request update and Waiting for the result
                        var apiMarkets =
                            await _marketsApiService.GetMarketsByTagId(tagId: tagId, maxResult: maxResult, token);
                        SaveIntoCache(tagId, maxResult, apiMarkets);
                        return apiMarkets;
                    },
                    async () =>
                    {
                        // Return cached result, request update from the server without waiting
#pragma warning disable 4014
                        _marketsApiService.GetMarketsByTagId(tagId: tagId, maxResult: maxResult, token)
#pragma warning restore 4014
                            .ContinueWith(result =>
                            {
                                try
                                {
                                    // Same guard as in the id path: a failed or cancelled
                                    // background fetch leaves both caches unchanged and is dropped
                                    // without notice.
                                    if (result.IsCanceled || result.IsFaulted)
                                        throw new Exception();
                                    SaveIntoCache(tagId, maxResult, result.Result);
                                }
                                catch
                                {
                                    // ignored
                                }
                            }, TaskScheduler.Default);
                        return cachedMarkets.MarketsList;
                    },
                    async () =>
                    {
                        // Return result or cached but Update cache
                        var apiMarkets =
                            await _marketsApiService.GetMarketsByTagId(tagId: tagId, maxResult: maxResult, token);
                        SaveIntoCache(tagId, maxResult, apiMarkets);
                        return apiMarkets;
                    })
                .ConfigureAwait(false);

            var marketsAggregate = _marketsFactory.CreateNew(
                markets: loadedMarkets);

            return marketsAggregate;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveIntoCache(int tagId, int maxResult, IList<ApiMarketInformationDTO> apiMarkets)
        {
            // Each DTO is wrapped in a new cache entry. The same entry objects go to both the tag
            // cache and the per-id cache, so both hold identical instances.
            var cachedMarkets = apiMarkets.Select(apiMarket => new CachedApiMarketInformationDto(apiMarket))
                .ToList();

            // A tagId of -1 marks an id-based load, so only per-id entries are written; a tag id
            // of 0 or above also stores the whole list with its maxResult. Example:
            // SaveIntoCache(-1, 2, markets) with two markets writes two per-id entries and no tag
            // entry.
            if (tagId > -1)
                _cachedTagMarketsService.SaveCacheMarkets(tagId, maxResult, cachedMarkets);

            foreach (var cachedMarket in cachedMarkets)
                _cachedMarketsService.SaveCacheMarkets(cachedMarket);
        }

        /// <summary>
        /// Search results are neither read from nor written to either cache, so every search
        /// reaches the service.
        /// </summary>
        public async Task<IMarketsAggregate> SearchMarkets(IMarketSearchForm form, CancellationToken token = default)
        {
            var apiMarkets = await _marketsApiService.SearchMarkets(form, token);

            var marketsAggregate = _marketsFactory.CreateNew(
                markets: apiMarkets);

            return marketsAggregate;
        }
    }
}
