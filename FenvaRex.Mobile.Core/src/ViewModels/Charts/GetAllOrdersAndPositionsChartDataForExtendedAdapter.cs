/*
 * Builds chart data for one market from the open positions pool and the active orders pool, and
 * writes it onto the chart given through SetChart. Both SetMarket and SetChart must be called
 * first; until then an update returns without doing anything. Calls to ScheduleChartUpdate, and
 * item changes in either pool while observed, run through a 100 ms debounce dispatcher. A failed
 * update is logged as a warning and does not reach the caller.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Mobile.Core.Models.Chart;
using FenvaRex.Mobile.Core.Utilities;
using FenvaRex.Mobile.Core.ViewModels.Charts.Interfaces;
using NLog;

namespace FenvaRex.Mobile.Core.ViewModels.Charts
{
    /// <summary>
    /// Rebuilds the chart from every open position (with its current P&amp;L) and working order of
    /// its market, a short while after the last request, and again whenever the positions or the
    /// orders change while observed.
    /// </summary>
    public class GetAllOrdersAndPositionsChartDataForExtendedAdapter : IGetAllOrdersAndPositionsChartDataForExtendedAdapter
    {
        private const int UpdateDelayMilliseconds = 100;

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private readonly IOpenPositionsPool _openPositionsPool;
        private readonly IActiveOrdersPool _activeOrdersPool;
        private readonly DebounceDispatcher _updateDispatcher = new DebounceDispatcher(UpdateDelayMilliseconds);

        private IMarket _market;
        private MarketChartViewModel _chart;
        private bool _observing;

        public GetAllOrdersAndPositionsChartDataForExtendedAdapter(IOpenPositionsPool openPositionsPool, IActiveOrdersPool activeOrdersPool)
        {
            _openPositionsPool = openPositionsPool;
            _activeOrdersPool = activeOrdersPool;
        }

        public void SetMarket(IMarket market) => _market = market;

        public void SetChart(MarketChartViewModel chart) => _chart = chart;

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
            _openPositionsPool.ItemsUpdated += PoolOnItemsUpdated;
            // Both pools share one handler, so a position change and an order change that come
            // close together end in the same rebuild.
            _activeOrdersPool.ItemsUpdated += PoolOnItemsUpdated;
        }

        public void DetachObservers()
        {
            _observing = false;
            _openPositionsPool.ItemsUpdated -= PoolOnItemsUpdated;
            _activeOrdersPool.ItemsUpdated -= PoolOnItemsUpdated;
        }

        private void PoolOnItemsUpdated(object sender, EventArgs e) => ScheduleChartUpdate();

        private async Task UpdateChartAsync()
        {
            // Market and chart are taken together before any await, so a SetMarket or SetChart
            // during the pool queries cannot mix one market's data into another chart.
            var (market, chart) = (_market, _chart);
            if (market == null || chart == null)
            {
                return;
            }

            var positions = await _openPositionsPool.GetOpenPositionsForMarket(market.Id);
            var orders = await _activeOrdersPool.GetActiveOrdersForMarket(market.Id);

            // Each position's P&L comes from its own GetCurrentProfitAndLoss, and the lambda's
            // argument is unused. The chart's setter replaces null with empty data and raises
            // every property, so bindings reread Positions, Orders and PricePrecision from the new
            // lists.
            chart.ChartData = new ChartData(
                orders.Select(order => order.ToChartOrder(0, null)).ToList(),
                positions.Select(position => position.ToChartPosition(_ => position.GetCurrentProfitAndLoss())).ToList(),
                market.GetPricePrecision());
        }
    }
}
