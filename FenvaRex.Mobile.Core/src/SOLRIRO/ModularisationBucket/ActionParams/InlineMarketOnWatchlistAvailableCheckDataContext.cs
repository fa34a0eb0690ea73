using System;
using System.Collections.Generic;
using FenvaRex.Mobile.Core.PresentationObjects.Market;

namespace SOLRIRO.ModularisationBucket.ActionParams
{
    /// <summary>
    /// The market rows to check, and the callback given, per market id, whether it can go on a watchlist.
    /// </summary>
    public class InlineMarketOnWatchlistAvailableCheckDataContext
    {
        public InlineMarketOnWatchlistAvailableCheckDataContext(IEnumerable<IMarketPO> markets, Action<IDictionary<int, bool>> onChecked)
        {
            Markets = markets;
            OnChecked = onChecked;
        }

        public IEnumerable<IMarketPO> Markets { get; }

        public Action<IDictionary<int, bool>> OnChecked { get; }
    }
}
