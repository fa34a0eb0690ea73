/*
 * Prepares the chart on a trade ticket by delegating to one of two child actions: the trade child
 * for a trade ticket and the order child for anything else. The children receive this action's
 * logger when the action source is attached and its execution context when the data context is
 * attached, so both hooks must run before ExecuteAction. The chosen child's result is then placed
 * on the ticket's market chart, if the ticket has one.
 */
using FenvaRex.Domain.Exceptions;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Charts.Exceptions;
using FenvaRex.Mobile.Core.Actions.Charts.Prepare.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Models.Chart.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Charts.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Models.Chart;
using FenvaRex.Mobile.Core.ViewModels.Orders;
using FenvaRex.Mobile.Core.ViewModels.Trade;
using FenvaRex.Mobile.Core.ViewModels.Trade.Interfaces;
using MapsterMapper;
using System.Runtime.CompilerServices;
using NLog;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;
using FenvaRex.Mobile.Core.Extensions;

namespace FenvaRex.Mobile.Core.Actions.Charts.Prepare
{
    public class PrepareChartDataOnTradeTicketAction : GuardedDataContextAction<ITradeTicketViewModelBase>,
        IPrepareChartDataOnTradeTicketAction
    {
        private readonly IPrepareChartDataOnTradeAction _prepareChartDataOnTradeAction;
        private readonly IPrepareChartDataOnOrderAction _prepareChartDataOnOrderAction;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PrepareChartDataOnTradeTicketAction(
            IPrepareChartDataOnTradeAction prepareChartDataOnTradeAction,
            IPrepareChartDataOnOrderAction prepareChartDataOnOrderAction)
        {
            _prepareChartDataOnTradeAction = prepareChartDataOnTradeAction;
            _prepareChartDataOnOrderAction = prepareChartDataOnOrderAction;
        }

        protected override bool ShouldNotifyAboutLongOperation => true;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnActionSourceAttached(ActionSource actionSource)
        {
            base.OnActionSourceAttached(actionSource);
            // Both children get this action's LogMe, including the one this run will not use.
            _prepareChartDataOnTradeAction.LogMe = LogMe;
            _prepareChartDataOnOrderAction.LogMe = LogMe;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnDataContextAttached(ITradeTicketViewModelBase dataContext)
        {
            base.OnDataContextAttached(dataContext);
            // This injection runs on every data context attach, so a ticket that is attached again
            // hands its current execution context to the children again.
            _prepareChartDataOnTradeAction.Inject(ExecutionContext);
            _prepareChartDataOnOrderAction.Inject(ExecutionContext);
        }

        /// <summary>
        /// The child for the ticket's segment prepares the chart data of the segment's market; a ticket
        /// that holds a chart shows it there.
        /// </summary>
        protected override async Task ExecuteAction()
        {
            // Any TransactionGeneralType other than Trade goes to the order child, together with
            // the ticket's order view model.
            var chartData = DataContext.TransactionGeneralType == TransactionGeneralType.Trade
                ? await _prepareChartDataOnTradeAction.AttachDataContext(DataContext.TradeViewModel).ExecuteGuarded()
                : await _prepareChartDataOnOrderAction.AttachDataContext(DataContext.OrderViewModel).ExecuteGuarded();
            // The chart data is prepared before this check, so a ticket that is not a chart
            // container still runs the child, and the result is then discarded.
            if (DataContext is IChartContainerViewModelBase { ChartContainerPO.MarketChartViewModel: { } chart })
                chart.ChartData = chartData;
        }
    }
}
