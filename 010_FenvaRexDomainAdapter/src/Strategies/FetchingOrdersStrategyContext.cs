using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Adapter.Strategies.Interfaces;

namespace FenvaRex.Domain.Adapter.Strategies
{
  /// <summary>
  /// Holds one open orders strategy per client type, plus the user repository used to tell the
  /// types apart.
  /// </summary>
  public class FetchingOrdersStrategyContext : IFetchingOrdersStrategyContext
  {
    private readonly IUserRepository _userRepository;
    private readonly IFetchingOrdersDefaultUserStrategy _fetchingOrdersDefaultUserStrategy;
    private readonly IFetchingOrdersCashEquityUserStrategy _fetchingOrdersCashEquityUserStrategy;
    private readonly IFetchingOrdersDMAClientStrategy _fetchingOrdersDMAClientStrategy;

    /// <summary>
    /// All three strategies are built with the context even though only one serves a given request.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public FetchingOrdersStrategyContext(IUserRepository userRepository, IFetchingOrdersDefaultUserStrategy fetchingOrdersDefaultUserStrategy,
      IFetchingOrdersCashEquityUserStrategy fetchingOrdersCashEquityUserStrategy, IFetchingOrdersDMAClientStrategy fetchingOrdersDMAClientStrategy)
    {
      _userRepository = userRepository;
      _fetchingOrdersDefaultUserStrategy = fetchingOrdersDefaultUserStrategy;
      _fetchingOrdersCashEquityUserStrategy = fetchingOrdersCashEquityUserStrategy;
      _fetchingOrdersDMAClientStrategy = fetchingOrdersDMAClientStrategy;
    }
  }
}
