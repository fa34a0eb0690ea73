/*
 * Builds a market overview's two web-page objects. Each one gets the market, the shared task
 * factory and its own preparing action: the information tab's action or the research widget URL's
 * action.
 */
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market.Overview;

namespace FenvaRex.Mobile.Core.Factories.PresentationObjects.Market.Overview
{
    public partial class MarketInformationTabPOFactory
    {
        public MarketInformationTabPO Create(IMarket market) =>
            new MarketInformationTabPO(market, _taskFactory, _prepareMarketInformationTabAction);
    }

    public partial class TradingCentralWidgetPOFactory
    {
        public TradingCentralWidgetPO Create(IMarket market) =>
            new TradingCentralWidgetPO(market, _taskFactory, _prepareTradingCentralWidgetUrlAction);
    }
}
