using System;
using SOLRIRO.Common;
using FenvaRex.Domain.Adapter.Models.Interfaces;
using SOLRIRO.FenvaRex.Endpoints.Market.DTO.Response;
using SOLRIRO.FenvaRex.Endpoints.Market.DTO;

namespace FenvaRex.Domain.Adapter.Models
{
    /// <summary>
    /// This represents a cached version of the Api Market Information Data Transfer Object
    /// prevents unnecessary network calls
    /// </summary>
    public class CachedApiMarketInformationDto : IExpiry
    {
        /// <summary>
        /// Write-only through the property; the stored value has no public getter here.
        /// </summary>
        private DateTime _expiryTime;
        /// <summary>
        /// Holds the cached market information, kept so it can be reused instead of fetched again.
        /// </summary>
        private ApiMarketInformationDTO _marketInformationDTO;

        /// <summary>
        /// Gets or sets the <see cref="DateTime"/> the dto should be discarded after. Usually cached for future use.
        /// </summary>
        public DateTime ExpiryTime
        {
            // Setter only; readers go through IsExpired rather than the raw time.
            [SourceTrace] set => _expiryTime = value;
        }

        /// <summary>
        /// Gets or sets the <see cref="ApiMarketInformationDTO"/> for the market
        /// </summary>
        public ApiMarketInformationDTO MarketInformationDTO
        {
            [SourceTrace] get => _marketInformationDTO;
            [SourceTrace] set => _marketInformationDTO = value;
        }

        /// <summary>
        /// Gets a value indicating whether this cache object has expired
        /// </summary>
        public bool IsExpired { [SourceTrace] get => DateTime.UtcNow > _expiryTime; }

        public CachedApiMarketInformationDto()
        {
        }

        public CachedApiMarketInformationDto(ApiMarketInformationDTO apiMarketInformation)
        {
            _marketInformationDTO = apiMarketInformation;
        }

        public ApiMarketInformationDTO ApiMarketInformation => _marketInformationDTO;

        /// <summary>
        /// The stored cache: every market under one creation time.
        /// </summary>
        public DateTimeOffset CreatedAt { get; set; }

        public ApiMarketInformationDTO[] MarketsInformation { get; set; }

        public bool HasExpired() => IsExpired;

        /// <summary>
        /// An entry without market information has nothing to serve.
        /// </summary>
        public bool ShouldBeRequestedFromServer() => _marketInformationDTO == null;
    }
}
