using System;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;

namespace FenvaRex.Mobile.Core.PresentationObjects.Market.Overview
{
    /// <summary>
    /// The quote at the top of a market's overview: the owner's market, read again on demand.
    /// </summary>
    public class MarketOverviewPricePO : POBase
    {
        private readonly IMarketPOOwner _owner;
        private readonly Func<Task> _refreshQuote;

        public MarketOverviewPricePO(IMarketPOOwner owner, Func<Task> refreshQuote)
        {
            _owner = owner;
            _refreshQuote = refreshQuote;
        }

        /// <summary>
        /// The market whose quote is shown, by its id.
        /// </summary>
        public int? Epic => _owner.Market?.Id;

        public IPOBase TitlePricePO => _owner.Market;

        /// <summary>
        /// The one-line quote is not shown apart from the title's.
        /// </summary>
        public IPOBase SingleLineQuotePriceAndChangePO => null;

        public Task RefreshAsync() => _owner.Market == null ? Task.CompletedTask : _refreshQuote();
    }
}
