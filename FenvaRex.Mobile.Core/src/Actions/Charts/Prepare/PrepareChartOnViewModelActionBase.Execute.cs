using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Models.Chart.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Charts.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Charts.Prepare
{
    public abstract partial class PrepareChartOnViewModelActionBase<T>
    {
        /// <summary>
        /// The screen's chart shows what the screen gives as its chart source.
        /// </summary>
        protected override async Task ExecuteAction()
        {
            if (DataContext is IChartDataSource source && DataContext is IChartContainerViewModelBase { ChartContainerPO.MarketChartViewModel: { } chart })
                chart.ChartData = await ChartTransactionsService.GetChartData(source);
        }
    }
}
