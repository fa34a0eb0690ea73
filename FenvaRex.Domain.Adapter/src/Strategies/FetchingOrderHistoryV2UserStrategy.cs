/*
 * Loads stop-limit order history through the orders repository's V2 call, which takes the current
 * client account id, and returns it as a single-entry dictionary. The entry's key is the first
 * trading account id reported by the account ids provider.
 */
using System.Linq;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Adapter.Strategies.Interfaces;
using SOLRIRO.FenvaRex.Core.Extensions;

namespace FenvaRex.Domain.Adapter.Strategies
{
  public class FetchingOrderHistoryV2UserStrategy : IFetchingOrderHistoryV2UserStrategy
  {
    private readonly IOrdersRepository _ordersRepository;
    private readonly IUserAccountIdsProvider _userAccountIdsProvider;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public FetchingOrderHistoryV2UserStrategy(
      IOrdersRepository ordersRepository,
      IUserAccountIdsProvider userAccountIdsProvider)
    {
      _ordersRepository = ordersRepository;
      _userAccountIdsProvider = userAccountIdsProvider;
    }

    async Task<IDictionary<int, IList<IStopLimitOrderHistory>>> IFetchingOrderHistoryStrategy.FetchOrderHistory(CancellationToken ct, IList<int> tradingAccountIds)
    {
      Dictionary<int, IList<IStopLimitOrderHistory>> dictResult;
      int tradingAccountId;

      ct.ThrowIfCancellationRequested();

      // First throws InvalidOperationException when the provider has no trading account ids.
      tradingAccountId = _userAccountIdsProvider.GetTradingAccountIds().First();
      // The whole client-account history is placed under that one trading account key.
      var orderHistory = await _ordersRepository.GetStopLimitOrderHistoryV2(_userAccountIdsProvider.GetCurrentClientAccountId(), ct: ct);

      dictResult = new() { { tradingAccountId, orderHistory } };

      return dictResult;
    }
  }
}
