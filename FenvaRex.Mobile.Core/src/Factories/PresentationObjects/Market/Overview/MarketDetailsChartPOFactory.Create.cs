/*
 * Builds a market's chart panel in three steps: it locates a chart view model, starts the
 * chart-data preparation action on it for the market, and wraps the view model in a chart
 * container.
 */
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.PresentationObjects.Charts;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.PresentationObjects.Market.Interfaces;

namespace FenvaRex.Mobile.Core.Factories.PresentationObjects.Market.Overview
{
    public partial class MarketDetailsChartPOFactory
    {
        /// <summary>
        /// The market's chart panel, showing the market's open positions and working orders.
        /// </summary>
        public IMarketDetailsChartPO Create(IMarketPO marketPO)
        {
            var marketChartViewModel = _chartViewModelLocator.Locate();
            // The action's task is discarded, so the container is returned without waiting for the
            // data preparation to finish.
            _ = _prepareChartDataOnMarketDetailsTabAction.AttachDataContext(marketChartViewModel).ExecuteGuarded(marketPO.Market);
            return new ChartContainerPO(marketChartViewModel);
        }
    }
}
