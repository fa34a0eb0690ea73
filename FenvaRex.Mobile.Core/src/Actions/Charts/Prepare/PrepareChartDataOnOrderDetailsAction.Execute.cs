using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Models.Chart;
using FenvaRex.Mobile.Core.Models.Chart.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Charts.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Charts.Prepare
{
    public partial class PrepareChartDataOnOrderDetailsAction
    {
        /// <summary>
        /// The order details' chart shows the screen's order (with its stop and limit) and no position.
        /// </summary>
        protected override Task ExecuteAction()
        {
            if (DataContext is IChartDataSource source && DataContext is IChartContainerViewModelBase { ChartContainerPO.MarketChartViewModel: { } chart })
                chart.ChartData = new ChartData(source.GetChartOrders(), source.GetChartPositions(_ => null), source.GetMarketPrecision());
            return Task.CompletedTask;
        }
    }
}
