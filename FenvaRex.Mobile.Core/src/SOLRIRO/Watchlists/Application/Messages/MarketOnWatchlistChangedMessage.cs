using MvvmCross.Plugin.Messenger;

namespace SOLRIRO.Watchlists.Application.Messages
{
    /// <summary>
    /// A market was added to or removed from a watchlist.
    /// </summary>
    public class MarketOnWatchlistChangedMessage : MvxMessage
    {
        public MarketOnWatchlistChangedMessage(object sender, int watchlistId, int marketId) : base(sender)
        {
            WatchlistId = watchlistId;
            MarketId = marketId;
        }

        public int WatchlistId { get; }

        public int MarketId { get; }
    }
}
