/*
 * Declares how trade history rows are built, either from a whole list response DTO or from a list
 * of V2 trade history DTOs. Both overloads are asynchronous and cancellable, and both give back a
 * list of ITradeHistory.
 */
using FenvaRex.Domain.Adapter.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using MapsterMapper;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;

namespace FenvaRex.Domain.Adapter.Factories.Interfaces
{
    public interface ITradeHistoryFactory
    {
        Task<IList<ITradeHistory>> CreateTradeHistory(ListTradeHistoryResponseDTO tradeHistoryDtos, CancellationToken ct);
        Task<IList<ITradeHistory>> CreateTradeHistory(IList<ApiTradeHistoryV2DTO> apiTradeHistoryV2Dtos, CancellationToken ct);
    }
}
