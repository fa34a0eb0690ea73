using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Charts.Prepare.Interfaces;
using FenvaRex.Mobile.Core.Models.Chart.Interfaces;
using FenvaRex.Mobile.Core.Services.Charts.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Charts.Prepare
{
    /// <summary>
    /// The classic ticket's order child: the chart data of the order's market, its open positions and
    /// working orders.
    /// </summary>
    public class PrepareChartDataOnOrderAction
        : GuardedDataContextResultAction<IOrderViewModel, IChartData>,
            IPrepareChartDataOnOrderAction
    {
        private readonly IChartTransactionsService _chartTransactionsService;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PrepareChartDataOnOrderAction(IChartTransactionsService chartTransactionsService)
        {
            _chartTransactionsService = chartTransactionsService;
        }

        protected override Task<IChartData> Execute(CancellationToken cancellationToken = default) =>
            _chartTransactionsService.GetChartData(DataContext.MarketPO.Market);
    }
}
