/*
 * Base for the position-fetching strategies: stores the positions repository and the account ids
 * provider and hands them to subclasses through protected properties.
 */
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Adapter.Strategies
{
  public abstract class FetchingPositionsStrategyBase
  {
    private readonly IPositionsRepository _positionsRepository;

    private readonly IUserAccountIdsProvider _userAccountIdsProvider;

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected FetchingPositionsStrategyBase(IPositionsRepository positionsRepository, IUserAccountIdsProvider userAccountIdsProvider)
    {
      _positionsRepository = positionsRepository;
      _userAccountIdsProvider = userAccountIdsProvider;
      // The properties are get-only, so this constructor is the only place they can be set;
      // subclasses supply their dependencies through base(...).
      PositionsRepository = positionsRepository;
      UserAccountIdsProvider = userAccountIdsProvider;
    }

    protected IPositionsRepository PositionsRepository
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
