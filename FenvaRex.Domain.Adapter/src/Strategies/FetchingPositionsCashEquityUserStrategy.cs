/*
 * Returns open positions for the user's cash equity trading account only, as a single-entry
 * dictionary keyed by that account id.
 */
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Adapter.Strategies.Interfaces;

namespace FenvaRex.Domain.Adapter.Strategies
{
  public class FetchingPositionsCashEquityUserStrategy : FetchingPositionsStrategyBase, IFetchingPositionsCashEquityUserStrategy
  {
    public FetchingPositionsCashEquityUserStrategy(IPositionsRepository positionsRepository, IUserAccountIdsProvider userAccountIdsProvider)
      : base(positionsRepository, userAccountIdsProvider)
    {
    }

    async Task<IDictionary<int, IList<IPosition>>> IFetchingPositionsStrategy.FetchPositions(int? maxResults, CancellationToken ct, IList<int> tradingAccountIds)
    {
      // The provider is asked for the cash equity account id twice, once for the key and once for
      // the fetch. maxResults and the token go straight to the repository.
      return new Dictionary<int, IList<IPosition>>
      {
        {
          UserAccountIdsProvider.GetTradingAccountId(AccountType.CashEquity),
          await PositionsRepository.GetOpenPositions(UserAccountIdsProvider.GetTradingAccountId(AccountType.CashEquity), maxResults, ct)
        },
      };
    }
  }
}
