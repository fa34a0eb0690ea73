using System;

namespace SOLRIRO.ModularisationBucket.ActionParams
{
    /// <summary>
    /// What the watchlist availability check runs over, and whom it tells that it retries.
    /// </summary>
    public class MarketOnWatchlistAvailableCheckParams
    {
        public Action<bool> RetryStatusNotifyAction { get; set; }

        public InlineMarketOnWatchlistAvailableCheckDataContext DataContext { get; set; }
    }
}
