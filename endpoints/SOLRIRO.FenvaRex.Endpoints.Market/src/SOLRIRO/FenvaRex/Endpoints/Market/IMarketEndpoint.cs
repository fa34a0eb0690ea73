/*
 * Declares a Refit client for market search, information, tag lookup and related endpoints. Refit
 * generates the implementation, so each method is one HTTP call and the interface holds no state.
 * Parameters named in a route template, such as marketId, fill that placeholder. On GET methods,
 * other simple parameters and the properties of request objects go into the query string.
 */
using System.Threading;
using System.Threading.Tasks;
using Refit;
using SOLRIRO.FenvaRex.Common.Attributes;
using TimeoutAttribute = SOLRIRO.FenvaRex.Common.Attributes.TimeoutAttribute;
using SOLRIRO.FenvaRex.Endpoints.Market.DTO.Request;
using SOLRIRO.FenvaRex.Endpoints.Market.DTO.Response;

namespace SOLRIRO.FenvaRex.Endpoints.Market
{
    [Retry(3)]
    [Timeout(20000)]
    public interface IMarketEndpoint
    {
        /// <summary>
        /// GET carries no body, so Refit flattens the request object's public properties into query
        /// parameters.
        /// </summary>
        [Get("/tradingapi/v2/market/fullsearchwithtags")]
        Task<FullMarketInformationSearchWithTagsResponseDTO> FullSearchWithTags(FullSearchWithTagsRequestDTO requestDTO,
            CancellationToken ct = default);

        /// <summary>
        /// clientAccountId is not in the route template, so it is sent as a query parameter next to
        /// the marketId path segment.
        /// </summary>
        [Get("/tradingapi/v2/market/{marketId}/information")]
        Task<GetMarketInformationResponseDTO> GetMarketInformation(int clientAccountId, string marketId, CancellationToken ct = default);

        [Get("/tradingapi/v2/market/{marketId}/informationextended")]
        Task<ApiGetMarketInformationExtendedResponseDTO> GetMarketInformationExtended(int clientAccountId, string marketId, CancellationToken ct = default);

        [Post("/tradingapi/v2/market/information")]
        Task<ListMarketInformationResponseDTO> ListMarketInformation(ListMarketInformationRequestDTO requestDTO, CancellationToken ct = default);

        [Get("/tradingapi/market/informationsearch")]
        Task<ListMarketInformationSearchResponseDTO> ListMarketInformationSearch(ListMarketSearchRequestDTO requestDTO, CancellationToken ct = default);

        [Get("/tradingapi/market/search")]
        Task<ListMarketSearchResponseDTO> ListMarketSearch(ListMarketSearchRequestDTO requestDTO, CancellationToken ct = default);

        [Get("/tradingapi/market/searchpages")]
        Task<ListMarketSearchPaginatedResponseDTO> ListMarketSearchPaginated(ListMarketSearchPaginatedRequestDTO requestDTO, CancellationToken ct = default);

        /// <summary>
        /// This is the only parameter marked [Body], so Refit serializes it as the request content.
        /// </summary>
        [Post("/tradingapi/market/information/save")]
        Task<ApiSaveMarketInformationResponseDTO> SaveMarketInformation([Body] SaveMarketInformationRequestDTO requestDTO, CancellationToken ct = default);

        [Get("/tradingapi/market/searchwithtags")]
        Task<MarketInformationSearchWithTagsResponseDTO> SearchWithTags(SearchWithTagsRequestDTO requestDTO, CancellationToken ct = default);

        [Get("/tradingapi/v2/market/taglookup")]
        Task<MarketInformationTagLookupResponseDTO> TagLookup(int clientAccountId, CancellationToken ct = default);

        [Get("/tradingapi/v2/market/conversionratefxmarkets")]
        Task<ConversionRateFxMarketsListDTO> GetConversionRateFxMarkets(int clientAccountId, CancellationToken ct = default);


        /// <summary>
        /// This method takes no clientAccountId, so the request carries only the marketId path
        /// segment.
        /// </summary>
        [Get("/tradingapi/market/{marketId}/knockout/mindistance")]
        Task<ApiMarketKnockoutMinDistanceDTO> GetKnockoutMinDistance(string marketId, CancellationToken ct = default);
    }
}
