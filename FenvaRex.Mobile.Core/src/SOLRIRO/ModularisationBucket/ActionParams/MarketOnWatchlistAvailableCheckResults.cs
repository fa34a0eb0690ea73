using System.Collections.Generic;

namespace SOLRIRO.ModularisationBucket.ActionParams
{
    /// <summary>
    /// Per market id, whether it can go on a watchlist.
    /// </summary>
    public class MarketOnWatchlistAvailableCheckResults
    {
        public MarketOnWatchlistAvailableCheckResults(IDictionary<int, bool> marketIsOnWatchlistAvailable)
        {
            MarketIsOnWatchlistAvailable = marketIsOnWatchlistAvailable;
        }

        public IDictionary<int, bool> MarketIsOnWatchlistAvailable { get; }
    }
}
