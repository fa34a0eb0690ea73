/*
 * Fills the market details tab's chart for the market passed in. It fetches that market's open
 * positions, then its active orders, from their pools by market id. It maps each one to its chart
 * form and sets a new ChartData on the data context with the market's price precision.
 */
using System.Linq;
using System.Threading.Tasks;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Charts.Prepare.Interfaces;
using FenvaRex.Mobile.Core.Models.Chart;
using FenvaRex.Mobile.Core.ViewModels.Charts;

namespace FenvaRex.Mobile.Core.Actions.Charts.Prepare
{
    /// <summary>
    /// The market's open positions, with their profit and loss, and its working orders, at the
    /// market's price precision.
    /// </summary>
    public class PrepareChartDataOnMarketDetailsTabAction : GuardedDataContextAction<MarketChartViewModel, IMarket>, IPrepareChartDataOnMarketDetailsTabAction
    {
        private readonly IOpenPositionsPool _openPositionsPool;
        private readonly IActiveOrdersPool _activeOrdersPool;

        public PrepareChartDataOnMarketDetailsTabAction(IOpenPositionsPool openPositionsPool, IActiveOrdersPool activeOrdersPool)
        {
            _openPositionsPool = openPositionsPool;
            _activeOrdersPool = activeOrdersPool;
        }

        protected override async Task ExecuteAction(IMarket parameter)
        {
            var positions = await _openPositionsPool.GetOpenPositionsForMarket(parameter.Id);
            var orders = await _activeOrdersPool.GetActiveOrdersForMarket(parameter.Id);

            // Each position's profit-and-loss callback ignores its argument and asks the position
            // itself for its current value. Every order is mapped with 0 and null as given. Both
            // mapped lists are materialised before ChartData is built.
            DataContext.ChartData = new ChartData(
                orders.Select(order => order.ToChartOrder(0, null)).ToList(),
                positions.Select(position => position.ToChartPosition(_ => position.GetCurrentProfitAndLoss())).ToList(),
                parameter.GetPricePrecision());
        }
    }
}
