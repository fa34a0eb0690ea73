/*
 * Marks market rows as on a watchlist or not. Run wraps the rows in a data context whose callback
 * applies the answers. Invoke reads the user's watchlists, maps each distinct row id to whether
 * any watchlist holds it, and passes that map to the callback. ApplyResults writes the answers to
 * the rows that are MarketPO instances. Because Invoke is async void, Run returns before the
 * answers arrive, and the rows change later.
 */
using System.Collections.Generic;
using System.Linq;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using NLog;
using SOLRIRO.ModularisationBucket.ActionParams;
using SOLRIRO.Watchlists.Application.Services;

namespace FenvaRex.Mobile.Core.Actions.Markets
{
    /// <summary>
    /// Tells, per market row, whether the market is on one of the user's watchlists, and writes the
    /// answer into the rows.
    /// </summary>
    public class MarketOnWatchlistAvailableCheckAction : IMarketOnWatchlistAvailableCheckAction
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private readonly IWatchlistsService _watchlistsService;

        public MarketOnWatchlistAvailableCheckAction(IWatchlistsService watchlistsService)
        {
            _watchlistsService = watchlistsService;
        }

        /// <summary>
        /// ApplyResults is given a new data context over the same list with a null callback, and
        /// only its Markets are read there.
        /// </summary>
        public void Run(IList<IMarketPO> markets) =>
            Invoke(new MarketOnWatchlistAvailableCheckParams
            {
                DataContext = new InlineMarketOnWatchlistAvailableCheckDataContext(markets,
                    available => ApplyResults(new MarketOnWatchlistAvailableCheckResults(available), new InlineMarketOnWatchlistAvailableCheckDataContext(markets, null)))
            });

        /// <summary>
        /// Reads the watchlists and calls back with the answers; a failed read is logged and no
        /// answer is given.
        /// </summary>
        public async void Invoke(MarketOnWatchlistAvailableCheckParams parameters)
        {
            try
            {
                // Ids from every watchlist go into one set, so a market on several lists counts
                // once and each lookup is a hash check.
                var onWatchlists = (await _watchlistsService.GetWatchlists()).SelectMany(w => w.MarketIds).ToHashSet();
                // Distinct stops ToDictionary from throwing when two rows share an id. For
                // example, rows 5, 5, 7 with set {7} give {5: false, 7: true}.
                IDictionary<int, bool> available = parameters.DataContext.Markets.Select(m => m.Id).Distinct().ToDictionary(id => id, onWatchlists.Contains);
                parameters.DataContext.OnChecked?.Invoke(available);
            }
            catch (Exception exception)
            {
                // A failure in the read or in the callback is logged as a warning, and the rows
                // keep their current OnWatchlist values.
                Logger.Warn(exception, "The markets' watchlists could not be read");
            }
        }

        public void ApplyResults(MarketOnWatchlistAvailableCheckResults results, InlineMarketOnWatchlistAvailableCheckDataContext dataContext)
        {
            // Rows of other IMarketPO types are skipped, and a row whose id is missing from the
            // map is left unchanged.
            foreach (var market in dataContext.Markets.OfType<MarketPO>())
            {
                if (results.MarketIsOnWatchlistAvailable.TryGetValue(market.Id, out var onWatchlist))
                    market.OnWatchlist = onWatchlist;
            }
        }
    }
}
