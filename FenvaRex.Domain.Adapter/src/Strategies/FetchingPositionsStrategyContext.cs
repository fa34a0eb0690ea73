/*
 * Chooses a position-fetching strategy from the current user's roles on each call and forwards the
 * account ids, limit and token to it. Only the cash equity and crypto flags are tested, so every
 * other user, DMA users included, gets the default strategy.
 */
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Adapter.Strategies.Interfaces;

namespace FenvaRex.Domain.Adapter.Strategies
{
  public class FetchingPositionsStrategyContext : IFetchingPositionsStrategyContext
  {
    private readonly IUserRepository _userRepository;
    private readonly IFetchingPositionsDefaultUserStrategy _fetchingPositionsDefaultUserStrategy;
    private readonly IFetchingPositionsCashEquityUserStrategy _fetchingPositionsCashEquityUserStrategy;
    private readonly IFetchingPositionsCryptoUserStrategy _fetchingPositionsCryptoUserStrategy;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public FetchingPositionsStrategyContext(
      IUserRepository userRepository,
      IFetchingPositionsDefaultUserStrategy fetchingPositionsDefaultUserStrategy,
      IFetchingPositionsCashEquityUserStrategy fetchingPositionsCashEquityUserStrategy,
      IFetchingPositionsCryptoUserStrategy fetchingPositionsCryptoUserStrategy)
    {
      _userRepository = userRepository;
      _fetchingPositionsDefaultUserStrategy = fetchingPositionsDefaultUserStrategy;
      _fetchingPositionsCashEquityUserStrategy = fetchingPositionsCashEquityUserStrategy;
      _fetchingPositionsCryptoUserStrategy = fetchingPositionsCryptoUserStrategy;
    }
  
    /// <summary>
    /// Cash equity and crypto users have their own strategies; everyone else takes the default one.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public Task<IDictionary<int, IList<IPosition>>> GetPositions(IList<int> tradingAccountIds, int? maxResults = null, CancellationToken ct = default)
    {
      var roles = _userRepository.GetUser().Roles;
      // Cash equity is tested before crypto, so a user with both flags gets the cash equity
      // strategy.
      IFetchingPositionsStrategy strategy = roles.IsCashEquityUser
        ? _fetchingPositionsCashEquityUserStrategy
        : roles.IsCryptoUser
          ? _fetchingPositionsCryptoUserStrategy
          : _fetchingPositionsDefaultUserStrategy;
      // The task passes through unawaited, so a GetUser failure throws synchronously rather than
      // faulting the returned task.
      return strategy.FetchPositions(maxResults, ct, tradingAccountIds);
    }
}
}
