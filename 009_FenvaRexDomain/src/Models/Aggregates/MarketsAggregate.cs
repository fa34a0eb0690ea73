using System.Collections.Generic;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Aggregates;

namespace FenvaRex.Domain.Models.Aggregates
{
    /// <summary>
    /// Holds its own copy of the given market list, so later changes to the caller's list do not
    /// show up here. A null list throws.
    /// </summary>
    internal class MarketsAggregate : IMarketsAggregate
    {
        private readonly List<IMarket> _markets;

        public MarketsAggregate(IList<IMarket> markets)
        {
            _markets = new List<IMarket>(markets);
        }
    }
}
