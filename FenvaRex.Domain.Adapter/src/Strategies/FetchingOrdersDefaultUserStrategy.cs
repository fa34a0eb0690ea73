/*
 * Default-user path for active orders: one GetActiveOrders call per trading account, all run
 * together, with each successful account's aggregate turned into a sorted order list keyed by
 * account id.
 */
using FenvaRex.Domain.Adapter.Helpers;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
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
  public class FetchingOrdersDefaultUserStrategy : FetchingOrdersStrategyBase<IActiveOrdersAggregate>, IFetchingOrdersDefaultUserStrategy
  {
    public FetchingOrdersDefaultUserStrategy(IOrdersRepository ordersRepository, IUserAccountIdsProvider userAccountIdsProvider)
      : base(ordersRepository, userAccountIdsProvider)
    {
    }

    async Task<IDictionary<int, IList<IOrder>>> IFetchingOrdersStrategy.FetchOrders(int? maxResults, CancellationToken ct, IList<int> tradingAccountIds)
    {
      // Checked once before any call is made; the same token is also passed to each repository
      // call.
      ct.ThrowIfCancellationRequested();

      var taskWrappers = tradingAccountIds.Select
      (
        (tradingAccountId) => new TaskExecutionWrapper<int, IActiveOrdersAggregate>
        (
          tradingAccountId,
          OrdersRepository.GetActiveOrders(tradingAccountId, ct: ct))
      ).ToList();

      await Task.WhenAll(taskWrappers.Select(tw => tw.ExecuteAsync()));

      // Unsuccessful wrappers are filtered out before Result is read; a repeated account id in the
      // input makes ToDictionary throw.
      return taskWrappers.Where(tw => tw.IsSuccessful)
        .ToDictionary(tw => tw.Key, tw => tw.Result.GetSortedOrders());
    }
  }
}
