/*
 * Rebuilds the chart data of whatever screen was last given through SetSource. It asks the chart
 * transactions service for the data and writes the result onto that screen's market chart.
 * Requests from ScheduleChartUpdate and from open-position pool changes all pass through one
 * debounce dispatcher, so requests that come close together end in one rebuild. The chart is found
 * through the source's chart container, so an update does nothing if the source is not an
 * IChartContainerViewModelBase or has no container or chart yet. A failed rebuild is logged as a
 * warning instead of reaching the caller.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Mobile.Core.Services.Charts.Interfaces;
using FenvaRex.Mobile.Core.Models.Chart.Interfaces;
using FenvaRex.Mobile.Core.Utilities;
using FenvaRex.Mobile.Core.ViewModels.Charts.Interfaces;
using NLog;

namespace FenvaRex.Mobile.Core.ViewModels.Charts
{
    /// <summary>
    /// Rebuilds the chart of the screen that is its source from what the screen gives (its orders,
    /// its positions with their current P&amp;L, its market's precision), a short while after the
    /// last request, and again whenever the open positions change while observed.
    /// </summary>
    public class CustomSourceChartDataAdapter : ICustomSourceChartDataAdapter
    {
        private const int UpdateDelayMilliseconds = 100;

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private readonly IOpenPositionsPool _openPositionsPool;
        private readonly IChartTransactionsService _chartTransactionsService;
        private readonly DebounceDispatcher _updateDispatcher = new DebounceDispatcher(UpdateDelayMilliseconds);

        private IChartDataSource _source;
        /// <summary>
        /// Stops a repeated AttachObservers from adding the pool handler twice; DetachObservers
        /// resets it so a later attach subscribes again.
        /// </summary>
        private bool _observing;

        public CustomSourceChartDataAdapter(IOpenPositionsPool openPositionsPool, IChartTransactionsService chartTransactionsService)
        {
            _openPositionsPool = openPositionsPool;
            _chartTransactionsService = chartTransactionsService;
        }

        public void SetSource(IChartDataSource source)
        {
            _source = source;
        }

        public void ScheduleChartUpdate()
        {
            _updateDispatcher.Debounce(() => UpdateChartAsync().ContinueWith(
                task => Logger.Warn(task.Exception, "The chart could not be updated"), TaskContinuationOptions.OnlyOnFaulted));
        }

        public void AttachObservers()
        {
            if (_observing)
            {
                return;
            }

            _observing = true;
            _openPositionsPool.ItemsUpdated += OpenPositionsPoolOnItemsUpdated;
        }

        public void DetachObservers()
        {
            _observing = false;
            _openPositionsPool.ItemsUpdated -= OpenPositionsPoolOnItemsUpdated;
        }

        private void OpenPositionsPoolOnItemsUpdated(object sender, EventArgs e) => ScheduleChartUpdate();

        private async Task UpdateChartAsync()
        {
            // The source is read once, so a SetSource during the await cannot send one screen's
            // data to another screen's chart.
            var source = _source;
            var chart = (source as IChartContainerViewModelBase)?.ChartContainerPO?.MarketChartViewModel;
            if (chart == null)
            {
                return;
            }

            chart.ChartData = await _chartTransactionsService.GetChartData(source);
        }
    }
}
