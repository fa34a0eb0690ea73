/*
 * Prepares the chart on a V2 trade ticket through a single V2 order child. The child gets this
 * action's logger when the action source is attached and its execution context when the data
 * context is attached. It then runs with the whole ticket as its data context, and its result
 * becomes the ticket's chart data.
 */
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Charts.Prepare.Interfaces;
using FenvaRex.Mobile.Core.Models.Chart.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Charts.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.TradeV2.Interfaces;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Charts.Prepare
{
    public class PrepareChartDataOnTradeTicketV2Action
        : GuardedDataContextAction<ITradeTicketV2ViewModel>,
            IPrepareChartDataOnTradeTicketV2Action
    {
        private readonly IPrepareChartDataOnOrderV2Action _prepareChartDataOnOrderV2Action;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PrepareChartDataOnTradeTicketV2Action(IPrepareChartDataOnOrderV2Action prepareChartDataOnOrderV2Action)
        {
            _prepareChartDataOnOrderV2Action = prepareChartDataOnOrderV2Action;
        }

        protected override bool ShouldNotifyAboutLongOperation => true;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnActionSourceAttached(ActionSource actionSource)
        {
            base.OnActionSourceAttached(actionSource);
            _prepareChartDataOnOrderV2Action.LogMe = LogMe;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnDataContextAttached(ITradeTicketV2ViewModel dataContext)
        {
            base.OnDataContextAttached(dataContext);
            // This must happen on attach, before ExecuteAction runs the child, so that the child
            // works in the same execution context.
            _prepareChartDataOnOrderV2Action.Inject(ExecutionContext);
        }

        /// <summary>
        /// The ticket's chart shows what its order child prepares: the ticket market's positions and orders.
        /// </summary>
        protected override async Task ExecuteAction()
        {
            // Unlike the first ticket action, this one prepares nothing when the ticket has no
            // market chart.
            if (DataContext.ChartContainerPO.MarketChartViewModel is { } chart)
                chart.ChartData = await _prepareChartDataOnOrderV2Action.AttachDataContext(DataContext).ExecuteGuarded();
        }
    }
}
