using FenvaRex.Domain.Enums;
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
    }
}
