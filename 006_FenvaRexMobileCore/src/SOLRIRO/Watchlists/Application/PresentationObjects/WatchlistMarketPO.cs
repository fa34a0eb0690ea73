using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market;

namespace SOLRIRO.Watchlists.Application.PresentationObjects
{
    /// <summary>
    /// A market row of a watchlist: the market's row, following its prices while subscribed.
    /// </summary>
    public class WatchlistMarketPO : MarketPO
    {
        public WatchlistMarketPO(IMarket market) : base(market)
        {
        }

        public int MarketId => Id;
    }
}
