/*
 * Describes a local-storage cache of API market information. It is stored under LocalStorageKey
 * with a MaxAge and read back one market and group at a time.
 */
using FenvaRex.Domain.Adapter.Models;
using FenvaRex.Domain.Adapter.Service.Interfaces;
using FenvaRex.Domain.Interfaces.Plugins;
using NLog;
using Newtonsoft.Json;
using SOLRIRO.FenvaRex.Endpoints.Market.DTO.Response;
using SOLRIRO.FenvaRex.Endpoints.Market.DTO;
using SOLRIRO.Shared.Abstractions.Storage;
using System.Collections.Generic;
using System.Linq;
using System;

namespace FenvaRex.Domain.Adapter.Service.Interfaces
{
    public interface ICachedMarketsService
    {
        string LocalStorageKey { get; }
        TimeSpan MaxAge { get; }
        void SaveIntoCache(IList<ApiMarketInformationDTO> fetchedMarkets);
        /// <summary>
        /// Returns null for a market that is not cached. GetCachedMarketsByIds uses this to drop
        /// missing ids, and its lazy query calls this method again on every enumeration.
        /// </summary>
        CachedApiMarketInformationDto GetCachedMarket(int marketId, string group);
        void SaveCacheMarkets(CachedApiMarketInformationDto cachedMarket);

        /// <summary>
        /// The cached markets among the given ids (the markets repository's "basic" group); ids not
        /// cached are left out.
        /// </summary>
        IEnumerable<CachedApiMarketInformationDto> GetCachedMarketsByIds(params int[] marketIds) =>
            marketIds.Select(marketId => GetCachedMarket(marketId, "basic")).Where(cachedMarket => cachedMarket != null);
    }
}
