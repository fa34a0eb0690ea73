/*
 * Builds a cash equity user's trade history in two steps: the V2 API list is fetched for the
 * current client account, then the trade history factory converts it to models filed under the
 * cash equity trading account id. The repository, factory and provider are reached through the
 * base class properties.
 */
using FenvaRex.Domain.Adapter.Factories.Interfaces;
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Adapter.Strategies.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response;

namespace FenvaRex.Domain.Adapter.Strategies
{
  public class FetchingTradeHistoryCashEquityUserStrategy : FetchingTradeHistoryStrategyBase<List<ApiTradeHistoryV2DTO>>,
    IFetchingTradeHistoryCashEquityUserStrategy
  {
    public FetchingTradeHistoryCashEquityUserStrategy(ITradeHistoryRepository tradeHistoryRepository, ITradeHistoryFactory tradeHistoryFactory, IUserAccountIdsProvider userAccountIdsProvider)
      : base(tradeHistoryRepository, tradeHistoryFactory, userAccountIdsProvider) { }

    /// <summary>
    /// The v2 history is listed per client account.
    /// </summary>
    private Task<List<ApiTradeHistoryV2DTO>> FetchApiTradeHistoryDTO(int maxResults, CancellationToken ct) =>
      TradeHistoryRepository.GetTradeHistoryV2FromApi(UserAccountIdsProvider.GetCurrentClientAccountId(), maxResults, ct);

    /// <summary>
    /// All of it belongs to the cash equity trading account.
    /// </summary>
    private async Task<IDictionary<int, IList<ITradeHistory>>> BuildTradeHistoryModelDictionary(List<ApiTradeHistoryV2DTO> apiTradeHistoryListDTO, CancellationToken ct) =>
      new Dictionary<int, IList<ITradeHistory>>
      {
        { UserAccountIdsProvider.GetTradingAccountId(AccountType.CashEquity), await TradeHistoryFactory.CreateTradeHistory(apiTradeHistoryListDTO, ct) }
      };

    /// <summary>
    /// The steps run in sequence because the factory needs the fetched list. The same token goes to
    /// both steps, and maxResults is passed only to the fetch.
    /// </summary>
    async Task<IDictionary<int, IList<ITradeHistory>>> IFetchingTradeHistoryStrategy.FetchTradeHistory(int maxResults, CancellationToken ct)
    {
      var apiTradeHistoryListDTO = await FetchApiTradeHistoryDTO(maxResults, ct);

      // The resulting dictionary has exactly one key, the cash equity account id, even when the
      // fetched list is empty.
      var dictResult = await BuildTradeHistoryModelDictionary(apiTradeHistoryListDTO, ct);

      return dictResult;
    }
  }
}
