using System.Collections.Generic;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using SOLRIRO.ModularisationBucket.ActionParams;

namespace FenvaRex.Mobile.Core.Actions.Markets
{
    /// <summary>
    /// What callers of the watchlist availability check use of it.
    /// </summary>
    public interface IMarketOnWatchlistAvailableCheckAction
    {
        void Run(IList<IMarketPO> markets);

        void Invoke(MarketOnWatchlistAvailableCheckParams parameters);

        void ApplyResults(MarketOnWatchlistAvailableCheckResults results, InlineMarketOnWatchlistAvailableCheckDataContext dataContext);
    }
}
