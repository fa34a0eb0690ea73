/*
 * Describes a local-storage cache of market lists per tag, saved with the tag's maximum result
 * count and read back by tag id.
 */
using FenvaRex.Domain.Adapter.Models;
using FenvaRex.Domain.Adapter.Service.Interfaces;
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Domain.Repositories.Interfaces;
using Newtonsoft.Json;
using SOLRIRO.FenvaRex.Endpoints.Market.DTO.Response;
using SOLRIRO.Shared.Abstractions.Storage;
using System.Collections.Generic;
using System.Linq;
using System;

namespace FenvaRex.Domain.Adapter.Service.Interfaces
{
    public interface ICachedTagMarketsService
    {
        TimeSpan MaxAge { get; }
        string LocalStorageKey { get; }
        void SaveIntoCache(int tagId, int maxResults, int[] fetchedMarketsIds);
        CachedTagMarketsInfo GetCachedMarkets(int tagId);
        /// <summary>
        /// Takes full cached market entries, while SaveIntoCache takes only market ids.
        /// </summary>
        void SaveCacheMarkets(int tagId, int maxResults, IList<CachedApiMarketInformationDto> cachedMarkets);
    }
}
