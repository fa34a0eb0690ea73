using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Charts.Prepare.Interfaces;
using FenvaRex.Mobile.Core.Models.Chart.Interfaces;
using FenvaRex.Mobile.Core.Services.Charts.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.TradeV2.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Charts.Prepare
{
    /// <summary>
    /// The V2 ticket's order child: the chart data of the ticket's market, its open positions and
    /// working orders.
    /// </summary>
    public class PrepareChartDataOnOrderV2Action
        : GuardedDataContextResultAction<ITradeTicketV2ViewModel, IChartData>,
            IPrepareChartDataOnOrderV2Action
    {
        private readonly IChartTransactionsService _chartTransactionsService;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PrepareChartDataOnOrderV2Action(IChartTransactionsService chartTransactionsService)
        {
            _chartTransactionsService = chartTransactionsService;
        }

        protected override Task<IChartData> Execute(CancellationToken cancellationToken = default) =>
            _chartTransactionsService.GetChartData(DataContext.Market);
    }
}
