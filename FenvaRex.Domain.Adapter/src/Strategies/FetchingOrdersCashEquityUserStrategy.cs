/*
 * Resolves the cash equity trading account through the base class's account ids provider, awaits
 * that account's active orders aggregate from the orders repository, and wraps the aggregate's
 * sorted orders in a one-entry dictionary.
 */
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Adapter.Strategies.Interfaces;

namespace FenvaRex.Domain.Adapter.Strategies
{
  /// <summary>
  /// Returns the active orders of the provider's single trading account. The requested ids and
  /// maxResults are not used.
  /// </summary>
  public class FetchingOrdersCashEquityUserStrategy : FetchingOrdersStrategyBase<IActiveOrdersAggregate>, IFetchingOrdersCashEquityUserStrategy
  {
    public FetchingOrdersCashEquityUserStrategy(IOrdersRepository ordersRepository, IUserAccountIdsProvider userAccountIdsProvider)
      : base(ordersRepository, userAccountIdsProvider)
    {
    }

    /// <summary>
    /// Cancellation is not checked here before the repository call, unlike the default and DMA
    /// strategies; the token only reaches GetActiveOrders.
    /// </summary>
    async Task<IDictionary<int, IList<IOrder>>> IFetchingOrdersStrategy.FetchOrders(int? maxResults, CancellationToken ct, IList<int> tradingAccountIds)
    {
      // Read once so the same id serves as both the fetch argument and the result key.
      var tradingAccountId = UserAccountIdsProvider.GetTradingAccountId(AccountType.CashEquity);
      var activeOrdersAggregate = await OrdersRepository.GetActiveOrders(tradingAccountId, ct: ct);

      // Always exactly one entry, even when tradingAccountIds is empty.
      return new Dictionary<int, IList<IOrder>> { { tradingAccountId, activeOrdersAggregate.GetSortedOrders() } };
    }
  }
}
