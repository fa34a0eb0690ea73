/*
 * Default-user path for open positions: one GetOpenPositions call per trading account, all awaited
 * together, with each wrapper's result mapped to its account id.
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
  public class FetchingPositionsDefaultUserStrategy : FetchingPositionsStrategyBase, IFetchingPositionsDefaultUserStrategy
  {
    public FetchingPositionsDefaultUserStrategy(IPositionsRepository positionsRepository, IUserAccountIdsProvider userAccountIdsProvider)
      : base(positionsRepository, userAccountIdsProvider)
    {
    }

    async Task<IDictionary<int, IList<IPosition>>> IFetchingPositionsStrategy.FetchPositions(int? maxResults, CancellationToken ct, IList<int> tradingAccountIds)
    {
      // Cancellation is checked before the first repository call is started.
      ct.ThrowIfCancellationRequested();

      // The list is built eagerly so that the calls awaited below are the same ones whose results
      // are read.
      var taskWrappers = tradingAccountIds.Select
      (
        (tradingAccountId) => new TaskExecutionWrapper<int, IList<IPosition>>
        (
          tradingAccountId,
          PositionsRepository.GetOpenPositions(tradingAccountId, maxResults, ct))
      ).ToList();

      await Task.WhenAll(taskWrappers.Select(tw => tw.ExecuteAsync()));

      // Every wrapper is read, successful or not; duplicate ids in the input make ToDictionary
      // throw.
      return taskWrappers.ToDictionary(tw => tw.Key, tw => tw.Result);
    }
  }
}
