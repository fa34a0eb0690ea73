using System;
using System.Collections.Generic;
using FenvaRex.Domain.Models.Enums;
using SOLRIRO.Common;
using FenvaRex.Domain.Adapter.Models.Interfaces;

namespace FenvaRex.Domain.Adapter.Models
{
    /// <summary>
    /// This represents a cached version of the tag markets info (markets ids for specific tag) in order
    /// to prevent unnecessary network calls
    /// </summary>
    public class CachedTagMarketsInfo : IExpiry
    {
        /// <summary>
        /// Part of the cache key together with the account type: a cached list serves only the same
        /// requested count and account type.
        /// </summary>
        private int _requestedNumber;
        private IList<int> _marketsIds;
        private DateTime _expiryTime;
        /// <summary>
        /// Market ids for a tag can differ between account types, so the type is stored with them.
        /// </summary>
        private AccountType _accountType;

        /// <summary>
        /// Gets or sets the maximum number of markets requested
        /// </summary>
        public int RequestedNumber
        {
            [SourceTrace] get => _requestedNumber;
            [SourceTrace] set => _requestedNumber = value;
        }

        /// <summary>
        /// Gets or sets <see cref="IList{T}">List</see> of market ids bundled to the cache
        /// </summary>
        public IList<int> MarketsIds
        {
            [SourceTrace] get => _marketsIds;
            [SourceTrace] set => _marketsIds = value;
        }

        /// <summary>
        /// Gets or sets the <see cref="DateTime"/> the dto should be discarded after. Usually cached for future use.
        /// </summary>
        public DateTime ExpiryTime
        {
            [SourceTrace] get => _expiryTime;
            [SourceTrace] set => _expiryTime = value;
        }

        /// <summary>
        /// Gets a value indicating whether this cache object has expired
        /// </summary>
        public bool IsExpired { [SourceTrace] get => DateTime.UtcNow > _expiryTime; }

        public AccountType AccountType
        {
            [SourceTrace] get => _accountType;
            [SourceTrace] set => _accountType = value;
        }

        /// <summary>
        /// The stored cache: every tag entry under one creation time.
        /// </summary>
        public DateTimeOffset CreatedAt { get; set; }

        public List<TagMarketsPair> TagsWithMarkets { get; set; }

        public int MarketCount => _requestedNumber;

        /// <summary>
        /// The cached markets of the tag's ids, read from the market cache.
        /// </summary>
        public IList<SOLRIRO.FenvaRex.Endpoints.Market.DTO.ApiMarketInformationDTO> MarketsList { get; set; }

        public bool HasExpired() => IsExpired;

        /// <summary>
        /// Some of the tag's markets are no longer in the market cache.
        /// </summary>
        public bool ShouldBeRequestedFromServer() => MarketsList.Count != _marketsIds.Count;
    }

    /// <summary>
    /// Market ids stored for tags, for a requested count and account type.
    /// </summary>
    public class TagMarketsPair
    {
        public int[] TagsIds { get; set; }
        public int[] MarketsIds { get; set; }
        public int MaxResults { get; set; }
        public AccountType AccountType { get; set; }
    }
}
