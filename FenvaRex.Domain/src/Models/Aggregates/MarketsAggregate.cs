/*
 * Keeps a fixed set of markets given at construction and serves lookups by id, the full list and a
 * sorted copy.
 */
using System.Linq;
using System.Collections.Generic;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Aggregates;

namespace FenvaRex.Domain.Models.Aggregates
{
    internal class MarketsAggregate : IMarketsAggregate
    {
        private readonly List<IMarket> _markets;

        public MarketsAggregate(IList<IMarket> markets)
        {
            // Copies the given list, so later changes to the caller's list do not reach this
            // aggregate.
            _markets = new List<IMarket>(markets);
        }
    

        public IMarket GetMarketById(int id)
        {
            return _markets.FirstOrDefault(market => market.Id == id);
        }

        public IList<IMarket> GetMarkets()
        {
            // Returns the internal list itself, so changes made through it alter this aggregate.
            return _markets;
        }

        /// <summary>
        /// Markets by weighting (unweighted last), then by name.
        /// </summary>
        public IList<IMarket> GetSortedMarkets()
        {
            // Weightings 2, none and 1 sort as 1, 2, then none; equal weightings fall back to name
            // order.
            return _markets.OrderBy(market => market.Weighting ?? int.MaxValue).ThenBy(market => market.Name).ToList();
        }
    }
}
