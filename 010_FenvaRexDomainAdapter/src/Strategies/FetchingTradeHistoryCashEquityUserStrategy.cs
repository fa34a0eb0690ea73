using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Adapter.Strategies.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response;

namespace FenvaRex.Domain.Adapter.Strategies
{
  /// <summary>
  /// Cash equity trade history: fetches the raw trade DTO list and then turns it into trade history
  /// models grouped by account.
  /// </summary>
  public class FetchingTradeHistoryCashEquityUserStrategy : FetchingTradeHistoryStrategyBase<List<ApiTradeHistoryV2DTO>>,
    IFetchingTradeHistoryCashEquityUserStrategy
  {
    /// <summary>
    /// The DTO fetch must finish before the dictionary is built from it, so the two awaits run in
    /// sequence.
    /// </summary>
    async Task<IDictionary<int, IList<ITradeHistory>>> IFetchingTradeHistoryStrategy.FetchTradeHistory(int maxResults, CancellationToken ct)
    {
      var apiTradeHistoryListDTO = await FetchApiTradeHistoryDTO(maxResults, ct);

      var dictResult = await BuildTradeHistoryModelDictionary(apiTradeHistoryListDTO, ct);

      return dictResult;
    }
  }
}
