/*
 * Fills the chart on the V2 order details screen. When the screen's view model also serves as a
 * chart data source and holds a market chart, the chart transactions service builds chart data
 * from that source, and the result replaces the chart's data.
 */
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Charts.Prepare.Interfaces;
using FenvaRex.Mobile.Core.Models.Chart.Interfaces;
using FenvaRex.Mobile.Core.Services.Charts.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Orders;
using FenvaRex.Mobile.Core.ViewModels.Orders.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Charts.Prepare
{
    public class PrepareChartDataOnOrderDetailsV2Action : 
        GuardedDataContextAction<IOrderDetailsV2ViewModel>,
        IPrepareChartDataOnOrderDetailsV2Action
    {
        private readonly IChartTransactionsService _chartTransactionsService;

        /// <summary>
        /// True, like the other chart-preparing actions in this folder.
        /// </summary>
        protected override bool ShouldNotifyAboutLongOperation => true;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PrepareChartDataOnOrderDetailsV2Action(
            IChartTransactionsService chartTransactionsService)
        {
            _chartTransactionsService = chartTransactionsService;
        }

        /// <summary>
        /// The V2 order details' chart shows what the screen gives as its chart source: its stop or limit order and no position.
        /// </summary>
        protected override async Task ExecuteAction()
        {
            // Both checks must pass before anything is fetched; if either is missing, the action
            // ends without calling the service.
            if (DataContext is IChartDataSource source && DataContext.ChartContainerPO.MarketChartViewModel is { } chart)
                chart.ChartData = await _chartTransactionsService.GetChartData(source);
        }
    }
}
