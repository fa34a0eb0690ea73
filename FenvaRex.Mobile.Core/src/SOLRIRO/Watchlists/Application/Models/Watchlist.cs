using System.Collections.Generic;

namespace SOLRIRO.Watchlists.Application.Models
{
    /// <summary>
    /// One of the user's watchlists as it is kept: its id, its name and its markets' ids in the
    /// user's order.
    /// </summary>
    public class Watchlist
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public List<int> MarketIds { get; set; } = new List<int>();
    }
}
