/*
 * Loads open positions for each requested trading account concurrently and returns them keyed by
 * account id, passing the result limit to every call.
 */
using FenvaRex.Domain.Adapter.Helpers;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Adapter.Strategies.Interfaces;

namespace FenvaRex.Domain.Adapter.Strategies
{
  public class FetchingPositionsCryptoUserStrategy : FetchingPositionsStrategyBase, IFetchingPositionsCryptoUserStrategy
  {
    public FetchingPositionsCryptoUserStrategy(IPositionsRepository positionsRepository, IUserAccountIdsProvider userAccountIdsProvider)
      : base(positionsRepository, userAccountIdsProvider)
    {
    }

    async Task<IDictionary<int, IList<IPosition>>> IFetchingPositionsStrategy.FetchPositions(int? maxResults, CancellationToken ct, IList<int> tradingAccountIds)
    {
      // ToList starts each GetOpenPositions call once, before the wait below.
      var taskWrappers = tradingAccountIds.Select
      (
        (tradingAccountId) => new TaskExecutionWrapper<int, IList<IPosition>>
        (
          tradingAccountId,
          PositionsRepository.GetOpenPositions(tradingAccountId, maxResults, ct))
      ).ToList();

      await Task.WhenAll(taskWrappers.Select(tw => tw.ExecuteAsync()));

      // Every wrapper becomes an entry here, because no IsSuccessful filter is applied, unlike in
      // the order strategies. A repeated account id makes ToDictionary throw.
      return taskWrappers.ToDictionary(tw => tw.Key, tw => tw.Result);
    }
  }
}
