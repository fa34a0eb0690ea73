/*
 * Routes an active-orders request to one of three injected strategies based on the current user's
 * roles, which are read on every call. The account list, result limit and token are passed through
 * unchanged.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Adapter.Strategies.Interfaces;

namespace FenvaRex.Domain.Adapter.Strategies
{
  public class FetchingOrdersStrategyContext : IFetchingOrdersStrategyContext
  {
    private readonly IUserRepository _userRepository;
    private readonly IFetchingOrdersDefaultUserStrategy _fetchingOrdersDefaultUserStrategy;
    private readonly IFetchingOrdersCashEquityUserStrategy _fetchingOrdersCashEquityUserStrategy;
    private readonly IFetchingOrdersDMAClientStrategy _fetchingOrdersDMAClientStrategy;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public FetchingOrdersStrategyContext(IUserRepository userRepository, IFetchingOrdersDefaultUserStrategy fetchingOrdersDefaultUserStrategy,
      IFetchingOrdersCashEquityUserStrategy fetchingOrdersCashEquityUserStrategy, IFetchingOrdersDMAClientStrategy fetchingOrdersDMAClientStrategy)
    {
      _userRepository = userRepository;
      _fetchingOrdersDefaultUserStrategy = fetchingOrdersDefaultUserStrategy;
      _fetchingOrdersCashEquityUserStrategy = fetchingOrdersCashEquityUserStrategy;
      _fetchingOrdersDMAClientStrategy = fetchingOrdersDMAClientStrategy;
    }
  
    /// <summary>
    /// DMA users' orders come from the DMA strategy, cash equity users' from the cash equity
    /// one, everyone else's from the default strategy.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public Task<IDictionary<int, IList<IOrder>>> GetActiveOrders(IList<int> tradingAccountId, int? maxResults = null, CancellationToken ct = default)
    {
      var roles = _userRepository.GetUser().Roles;
      // The DMA flag is tested first, so a user flagged both DMA and cash equity gets the DMA
      // strategy; a user with neither flag falls to the default.
      IFetchingOrdersStrategy strategy = roles.IsDMAUser
        ? _fetchingOrdersDMAClientStrategy
        : roles.IsCashEquityUser
          ? _fetchingOrdersCashEquityUserStrategy
          : _fetchingOrdersDefaultUserStrategy;
      // Returned without awaiting: a failure in GetUser surfaces synchronously, while failures
      // inside the strategy arrive through the task. The list goes last, after the limit and the
      // token.
      return strategy.FetchOrders(maxResults, ct, tradingAccountId);
    }
}
}
