/*
 * Holds the orders repository and the account ids provider for the order-fetching strategies and
 * exposes them to subclasses through protected get-only properties.
 */
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Adapter.Strategies
{
  public abstract class FetchingOrdersStrategyBase<T> where T : class
  {
    private readonly IOrdersRepository _ordersRepository;

    private readonly IUserAccountIdsProvider _userAccountIdsProvider;

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected FetchingOrdersStrategyBase(IOrdersRepository ordersRepository, IUserAccountIdsProvider userAccountIdsProvider)
    {
      _ordersRepository = ordersRepository;
      _userAccountIdsProvider = userAccountIdsProvider;
      // Get-only auto-properties can be assigned only in the constructor, so these references stay
      // fixed for the lifetime of the instance.
      OrdersRepository = ordersRepository;
      UserAccountIdsProvider = userAccountIdsProvider;
    }

    protected IOrdersRepository OrdersRepository
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get;
    }

    protected IUserAccountIdsProvider UserAccountIdsProvider
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get;
    }
  }
}
