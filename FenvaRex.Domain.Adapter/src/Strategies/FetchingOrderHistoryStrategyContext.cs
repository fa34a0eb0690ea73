/*
 * Picks one order-history strategy per call from the current user's flags and forwards the account
 * ids to it. The user is read fresh on each call, while the strategies are injected once and
 * shared across calls.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Adapter.Strategies.Interfaces;
using SOLRIRO.FenvaRex.Core.Extensions;

namespace FenvaRex.Domain.Adapter.Strategies
{
  public class FetchingOrderHistoryStrategyContext : IFetchingOrderHistoryStrategyContext
  {
    private readonly IUserRepository _userRepository;
    private readonly IFetchingOrderHistoryDefaultUserStrategy _fetchingOrderHistoryDefaultUserStrategy;
    private readonly IFetchingOrderHistoryDMAClientStrategy _fetchingOrderHistoryDMAClientStrategy;
    private readonly IFetchingOrderHistoryV2UserStrategy _fetchingOrderHistoryV2UserStrategy;
    private readonly IFetchingOrderHistoryCryptoUserStrategy _fetchingOrderHistoryCryptoUserStrategy;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public FetchingOrderHistoryStrategyContext(IUserRepository userRepository,
      IFetchingOrderHistoryDefaultUserStrategy fetchingOrderHistoryDefaultUserStrategy,
      IFetchingOrderHistoryDMAClientStrategy fetchingOrderHistoryDMAClientStrategy,
      IFetchingOrderHistoryV2UserStrategy fetchingOrderHistoryV2UserStrategy,
      IFetchingOrderHistoryCryptoUserStrategy fetchingOrderHistoryCryptoUserStrategy)
    {
      _userRepository = userRepository;
      _fetchingOrderHistoryDefaultUserStrategy = fetchingOrderHistoryDefaultUserStrategy;
      _fetchingOrderHistoryDMAClientStrategy = fetchingOrderHistoryDMAClientStrategy;
      _fetchingOrderHistoryV2UserStrategy = fetchingOrderHistoryV2UserStrategy;
      _fetchingOrderHistoryCryptoUserStrategy = fetchingOrderHistoryCryptoUserStrategy;
    }
  
    /// <summary>
    /// DMA users take the DMA strategy, crypto users the crypto one, accounts of the new structure
    /// the V2 one, everyone else the default strategy.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public Task<IDictionary<int, IList<IStopLimitOrderHistory>>> GetHistoricalOrders(IList<int> tradingAccountIds, CancellationToken ct = default)
    {
      var user = _userRepository.GetUser();
      // The checks run in order, so the first true flag wins: a user who is both DMA and crypto
      // gets the DMA strategy, and the new-structure flag only matters when neither role is set.
      IFetchingOrderHistoryStrategy strategy = user.Roles.IsDMAUser
        ? _fetchingOrderHistoryDMAClientStrategy
        : user.Roles.IsCryptoUser
          ? _fetchingOrderHistoryCryptoUserStrategy
          : user.IsNewStructureAccount
            ? _fetchingOrderHistoryV2UserStrategy
            : _fetchingOrderHistoryDefaultUserStrategy;
      // The strategy's task is returned unawaited, and this method is not async, so an exception
      // from GetUser or the role lookup is thrown here directly instead of faulting the task. The
      // interface takes the token first, then the ids.
      return strategy.FetchOrderHistory(ct, tradingAccountIds);
    }
}
}
