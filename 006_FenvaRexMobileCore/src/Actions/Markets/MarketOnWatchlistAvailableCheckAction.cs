using System.Collections.Generic;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using SOLRIRO.ModularisationBucket.ActionParams;

namespace FenvaRex.Mobile.Core.Actions.Markets
{
    /// <summary>
    /// Tells, per market row, whether the market can go on one of the user's watchlists. The tree
    /// keeps no watchlists (WatchlistsService holds none and there is no watchlist endpoint), so
    /// no market has a watchlist to go on; and the market rows have no watchlist member to write
    /// the answer into.
    /// </summary>
    public class MarketOnWatchlistAvailableCheckAction : IMarketOnWatchlistAvailableCheckAction
    {
        public void Run(IList<IMarketPO> markets) =>
            Invoke(new MarketOnWatchlistAvailableCheckParams
            {
                DataContext = new InlineMarketOnWatchlistAvailableCheckDataContext(markets,
                    available => ApplyResults(new MarketOnWatchlistAvailableCheckResults(available), new InlineMarketOnWatchlistAvailableCheckDataContext(markets, null)))
            });

        public void Invoke(MarketOnWatchlistAvailableCheckParams parameters)
        {
            var available = new Dictionary<int, bool>();
            foreach (var market in parameters.DataContext.Markets)
            {
                available[market.Id] = false;
            }

            parameters.DataContext.OnChecked?.Invoke(available);
        }

        public void ApplyResults(MarketOnWatchlistAvailableCheckResults results, InlineMarketOnWatchlistAvailableCheckDataContext dataContext)
        {
        }
    }
}
