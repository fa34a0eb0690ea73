/*
 * Gets a ticket part's chart data by handing the market that the subclass names to the chart
 * transactions service, and returns that service's task as the action's result.
 */
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Models.Chart.Interfaces;
using FenvaRex.Mobile.Core.Services.Charts.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Charts.Prepare
{
    /// <summary>
    /// A ticket part's chart data: the open positions and working orders of the market it trades.
    /// </summary>
    public abstract class PrepareChartDataOnMarketActionBase<T> : GuardedDataContextResultAction<T, IChartData>
    {
        private readonly IChartTransactionsService _chartTransactionsService;

        protected PrepareChartDataOnMarketActionBase(IChartTransactionsService chartTransactionsService)
        {
            _chartTransactionsService = chartTransactionsService;
        }

        /// <summary>
        /// This is read when Execute runs, not at construction, so it reflects whichever data
        /// context is attached by then.
        /// </summary>
        protected abstract IMarket Market { get; }

        protected override Task<IChartData> Execute(CancellationToken cancellationToken = default) =>
            _chartTransactionsService.GetChartData(Market);
    }
}
