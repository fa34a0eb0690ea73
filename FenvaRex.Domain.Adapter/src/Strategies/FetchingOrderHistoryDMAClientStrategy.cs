/*
 * Loads stop-limit order history for several trading accounts concurrently from the DMA orders
 * repository and keys the results by account id. Each account's call is wrapped, all calls are
 * started before any is awaited, and only accounts whose wrapper reports success make it into the
 * result.
 */
using System;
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
using SOLRIRO.FenvaRex.Core.Extensions;

namespace FenvaRex.Domain.Adapter.Strategies
{
  public class FetchingOrderHistoryDMAClientStrategy : IFetchingOrderHistoryDMAClientStrategy
  {
    private readonly IOrdersRepository _ordersRepository;
    private readonly IDMAOrdersRepository _dmaOrdersRepository;
    private readonly IUserAccountIdsProvider _userAccountIdsProvider;
    /// <summary>
    /// Fixed at construction as today's UTC date a year back, plus one day. It is not refreshed on
    /// each call.
    /// </summary>
    private readonly DateTime _maxDMAHistoryDate;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public FetchingOrderHistoryDMAClientStrategy(IOrdersRepository ordersRepository, IDMAOrdersRepository dmaOrdersRepository, IUserAccountIdsProvider userAccountIdsProvider)
    {
      _ordersRepository = ordersRepository;
      _dmaOrdersRepository = dmaOrdersRepository;
      _userAccountIdsProvider = userAccountIdsProvider;
      // The DMA history reaches back up to a year.
      _maxDMAHistoryDate = DateTime.UtcNow.Date.AddYears(-1).AddDays(1);
    }

    async Task<IDictionary<int, IList<IStopLimitOrderHistory>>> IFetchingOrderHistoryStrategy.FetchOrderHistory(CancellationToken ct, IList<int> tradingAccountIds)
    {
      List<TaskExecutionWrapper<int, IList<IStopLimitOrderHistory>>> taskWrappers;
      var dictResult = new Dictionary<int, IList<IStopLimitOrderHistory>>();

      ct.ThrowIfCancellationRequested();

      // ToList starts each GetHistoricalOrders call exactly once; a deferred Select would start
      // new calls each time it was enumerated below.
      taskWrappers = tradingAccountIds.Select
      (
        (tradingAccountId) => new TaskExecutionWrapper<int, IList<IStopLimitOrderHistory>>
        (
          tradingAccountId,
          _dmaOrdersRepository.GetHistoricalOrders(tradingAccountId, _maxDMAHistoryDate, ct))
        ).ToList();

      await Task.WhenAll(taskWrappers.Select(tw => tw.ExecuteAsync()));

      // Failed accounts are left out, so fewer keys than inputs may come back; Add throws if an
      // account id appears twice in the input.
      foreach (var taskWrapper in taskWrappers.Where(tw => tw.IsSuccessful))
      {
        dictResult.Add(taskWrapper.Key, taskWrapper.Result);
      }

      return dictResult;
    }
  }
}
