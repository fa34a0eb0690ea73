/*
 * Queries markets from the API and returns ApiMarketInformationDTO lists. Markets can be found by
 * tag, by a search form, or by a set of ids. Every call is asynchronous and takes an optional
 * cancellation token.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Inputs.Interfaces;
using SOLRIRO.FenvaRex.Endpoints.Market.DTO;
using SOLRIRO.FenvaRex.Endpoints.Market.DTO.Response;

namespace FenvaRex.Domain.Services.Interfaces
{
    public interface IMarketsAPIService
    {
        /// <summary>
        /// maxResult limits how many markets are requested under the tag.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<IList<ApiMarketInformationDTO>> GetMarketsByTagId(int tagId, int maxResult, CancellationToken token = default);

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<IList<ApiMarketInformationDTO>> SearchMarkets(IMarketSearchForm form, CancellationToken token = default);
        
        /// <summary>
        /// The ids are passed together in one array, so a single call covers all of them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<IList<ApiMarketInformationDTO>> GetMarketsByIds(int[] marketsIds, CancellationToken token = default);
    }
}
