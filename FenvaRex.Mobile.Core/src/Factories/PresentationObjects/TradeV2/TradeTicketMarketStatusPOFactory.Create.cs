using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.PresentationObjects.Market.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market.MarketStatus;

namespace FenvaRex.Mobile.Core.Factories.PresentationObjects.TradeV2
{
    public partial class TradeTicketMarketStatusPOFactory
    {
        /// <summary>
        /// The notice of an indicative market; a market in another status shows none.
        /// </summary>
        public IMarketStatusPO Create(MarketStatusSummary marketStatusSummary) =>
            marketStatusSummary == MarketStatusSummary.Indicative ? new IndicativeMarketStatusPO() : null;
    }
}
