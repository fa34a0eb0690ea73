/*
 * Refit builds an HTTP client from this interface, turning each method into a request to a
 * "/tradingapi/v2/pm/signals" route and deserializing the response body into the returned DTO.
 * Plain parameters that are not in the route become query parameters. Arrays marked
 * CollectionFormat.Multi repeat their key once per item, and every method takes a
 * CancellationToken that aborts the request.
 */
using System.Threading;
using System.Threading.Tasks;
using Refit;
using SOLRIRO.FenvaRex.Endpoints.Signals.DTO.Request;
using SOLRIRO.FenvaRex.Endpoints.Signals.DTO.Response;
using SOLRIRO.FenvaRex.Endpoints.Signals.Enums;

namespace SOLRIRO.FenvaRex.Endpoints.Signals
{
    public interface ISignalsEndpoint
    {
        /// <summary>
        /// states defaults to null, which Refit leaves out of the query, so no status filter is
        /// sent. from is a nullable long that is also dropped when null, and maxResults defaults to
        /// 20.
        /// </summary>
        [Get("/tradingapi/v2/pm/signals")]
        Task<SignalsResponseDTO> GetSignals(int clientAccountId, 
                                             [Query(CollectionFormat.Multi)]SignalStatus[] states = null,
                                             long? from = null,
                                             int? maxResults = 20,
                                             CancellationToken ct = default(CancellationToken));
        
        /// <summary>
        /// Fetches several signals in one call. With ids {4, 9} the query carries ids=4&amp;ids=9
        /// alongside clientAccountId.
        /// </summary>
        [Get("/tradingapi/v2/pm/signals/list")]
        Task<SignalsResponseDTO> GetSignalById([Query(CollectionFormat.Multi)]int[] ids,
                                                int clientAccountId,
                                                CancellationToken ct = default(CancellationToken));
        
        [Get("/tradingapi/v2/pm/signals/favourites")]
        Task<FavouriteSignalsResponseDTO> GetFavouriteSignals(int clientAccountId,
                                                               CancellationToken ct = default(CancellationToken));

        /// <summary>
        /// This is the only call with a body: Refit serializes the unattributed FavouriteSignalsDTO
        /// parameter of this POST as the request content.
        /// </summary>
        [Post("/tradingapi/v2/pm/signals/favourites/save")]
        Task<ApiSaveFavoriteSignalsResponseDTO> AddFavouriteSignals(FavouriteSignalsDTO favouriteSignals,
                                                                     CancellationToken ct = default(CancellationToken));
        /// <summary>
        /// Removal sends its ids as repeated query keys, as GetSignalById does, rather than in a
        /// body.
        /// </summary>
        [Delete("/tradingapi/v2/pm/signals/favourites")]
        Task<ApiRemoveFavoriteSignalsResponseDTO> RemoveFavouriteSignals([Query(CollectionFormat.Multi)]int[] ids,
                                                                          int clientAccountId,
                                                                          CancellationToken ct = default(CancellationToken));

        /// <summary>
        /// AliasAs sends the argument under the name "SignalId". When signalId is null, it is left
        /// out of the query.
        /// </summary>
        [Get("/tradingapi/v2/pm/signals/performance")]
        Task<SignalPerformanceResponseDTO> GetSignalsPerformance(int clientAccountId,
                                                                  [AliasAs("SignalId")]int? signalId = null,
                                                                  CancellationToken ct = default(CancellationToken));
        }
}
