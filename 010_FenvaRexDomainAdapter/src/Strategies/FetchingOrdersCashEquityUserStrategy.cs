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

    async Task<IDictionary<int, IList<IOrder>>> IFetchingOrdersStrategy.FetchOrders(int? maxResults, CancellationToken ct, IList<int> tradingAccountIds)
    {
      var activeOrdersAggregate = await OrdersRepository.GetActiveOrdersAsync(UserAccountIdsProvider.TradingAccountId, ct);

      // The key comes from the aggregate's own TradingAccountId, not the provider's. The `as` cast
      // gives a null list if Result is not an IList<IOrder>.
      return new Dictionary<int, IList<IOrder>> { { activeOrdersAggregate.TradingAccountId, activeOrdersAggregate.Result as IList<IOrder> } };
    }
  }
}
