using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.PresentationObjects.Market.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market.Overview;
using FenvaRex.Mobile.Core.PresentationObjects.Trade;
using FenvaRex.Mobile.Core.PresentationObjects.Trade.Interfaces;

namespace FenvaRex.Mobile.Core.Factories.PresentationObjects.Market.Overview
{
    public partial class MarketDetailsPOFactory
    {
        /// <summary>
        /// The buy/sell selector of a market's overview, for a trade.
        /// </summary>
        public IMarketDirectionSelectionPO CreateMarketDirectionSelectionPO() =>
            new MarketDirectionSelectionPO(null, TransactionOutput.Trade);

        /// <summary>
        /// The overview's chart tab, whose chart opens full screen.
        /// </summary>
        public IMarketDetailsPO CreateMarketDetailsPO(IMarketPO marketPO) =>
            new MarketDetailsPO(marketPO, _navigateToFullscreenChartCommandBuilder, _marketDetailsChartPOFactory);
    }
}
