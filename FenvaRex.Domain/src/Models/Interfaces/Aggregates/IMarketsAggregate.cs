/*
 * Declares read access to markets: all of them, sorted, or one found by integer id.
 */
using System.Collections.Generic;

namespace FenvaRex.Domain.Models.Interfaces.Aggregates
{
    public interface IMarketsAggregate
    {
        IList<IMarket> GetMarkets();
        IList<IMarket> GetSortedMarkets();
        IMarket GetMarketById(int id);
    }
}
