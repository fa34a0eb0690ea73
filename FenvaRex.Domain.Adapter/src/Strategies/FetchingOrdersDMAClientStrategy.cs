/*
 * Loads active orders for each requested trading account concurrently through the orders
 * repository held by the base class, then turns each account's aggregate into its sorted order
 * list. Accounts whose call did not succeed are left out of the result.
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
  public class FetchingOrdersDMAClientStrategy : FetchingOrdersStrategyBase<IActiveOrdersAggregate>, IFetchingOrdersDMAClientStrategy
  {
    private readonly IDMAOrdersRepository _dmaOrdersRepository;

    public FetchingOrdersDMAClientStrategy(IOrdersRepository ordersRepository, IDMAOrdersRepository dmaOrdersRepository, IUserAccountIdsProvider userAccountIdsProvider)
      : base(ordersRepository, userAccountIdsProvider)
    {
      _dmaOrdersRepository = dmaOrdersRepository;
    }

    async Task<IDictionary<int, IList<IOrder>>> IFetchingOrdersStrategy.FetchOrders(int? maxResults, CancellationToken ct, IList<int> tradingAccountIds)
    {
      ct.ThrowIfCancellationRequested();

      // ToList starts each GetActiveOrders call once, so the same wrappers are awaited and then
      // read afterwards.
      var taskWrappers = tradingAccountIds.Select
      (
        (tradingAccountId) => new TaskExecutionWrapper<int, IActiveOrdersAggregate>
        (
          tradingAccountId,
          OrdersRepository.GetActiveOrders(tradingAccountId, ct: ct))
      ).ToList();

      await Task.WhenAll(taskWrappers.Select(tw => tw.ExecuteAsync()));

      // ToDictionary throws ArgumentException if an account id repeats in the input; an empty
      // input yields an empty dictionary.
      return taskWrappers.Where(tw => tw.IsSuccessful).ToDictionary(tw => tw.Key, tw => tw.Result.GetSortedOrders());
    }
  }
}
