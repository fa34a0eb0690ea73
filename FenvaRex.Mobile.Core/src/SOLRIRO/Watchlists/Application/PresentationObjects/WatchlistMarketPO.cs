using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market;

namespace SOLRIRO.Watchlists.Application.PresentationObjects
{
    /// <summary>
    /// A market row of a watchlist: the market's row, following its prices while subscribed, and quick-traded in the
    /// watchlists' quick-trade state.
    /// </summary>
    public class WatchlistMarketPO : MarketPO, IQuickTradeMarketPO
    {
        private string _errorMessage;

        public WatchlistMarketPO(IMarket market) : base(market)
        {
        }

        public int MarketId => Id;

        public string ErrorMessage { get => _errorMessage; set => SetProperty(ref _errorMessage, value); }
    }
}
