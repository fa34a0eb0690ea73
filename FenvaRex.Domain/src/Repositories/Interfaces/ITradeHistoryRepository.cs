/*
 * Declares trade history reads that return endpoint DTOs rather than domain models: a list
 * response by trading account, and a list of V2 DTOs by client account, both defaulting to 50
 * results.
 */
using FenvaRex.Domain.Models.Interfaces;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response;

namespace FenvaRex.Domain.Repositories.Interfaces
{
    public interface ITradeHistoryRepository 
    {
        Task<ListTradeHistoryResponseDTO> GetTradeHistoryFromApi(int tradingAccountId, int maxResults = 50, CancellationToken ct = default);
        Task<List<ApiTradeHistoryV2DTO>> GetTradeHistoryV2FromApi(int clientAccountId, int maxResults = 50, CancellationToken ct = default);
    }
}
