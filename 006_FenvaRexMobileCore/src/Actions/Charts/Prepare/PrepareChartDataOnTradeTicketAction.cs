using FenvaRex.Domain.Exceptions;
using FenvaRex.Domain.Exceptions.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Charts.Exceptions;
using FenvaRex.Mobile.Core.Actions.Charts.Prepare.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Exceptions.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Helpers.Guardians;
using FenvaRex.Mobile.Core.Models.Chart.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Charts.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Validation.Base;
using System.Threading;
using FenvaRex.Mobile.Core.Models.Chart;
using FenvaRex.Mobile.Core.ViewModels.Orders;
using FenvaRex.Mobile.Core.ViewModels.Trade;
using FenvaRex.Mobile.Core.ViewModels.Trade.Interfaces;
using MapsterMapper;
using System.Runtime.CompilerServices;
using NLog;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Domain.Models.Interfaces.Markets;

namespace FenvaRex.Mobile.Core.Actions.Charts.Prepare
{
    /// <summary>
    /// Delegates chart preparation to the trade and order child actions and passes its logging and
    /// context down to them.
    /// </summary>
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
            // The children are not attached on their own, so they take this action's logger once a
            // source is attached.
            _prepareChartDataOnTradeAction.LogMe = LogMe;
            _prepareChartDataOnOrderAction.LogMe = LogMe;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnDataContextAttached(ITradeTicketViewModelBase dataContext)
        {
            base.OnDataContextAttached(dataContext);
            // The children share this action's execution context, which is set again on each data
            // context attach.
            _prepareChartDataOnTradeAction.ExecutionContext = ExecutionContext;
            _prepareChartDataOnOrderAction.ExecutionContext = ExecutionContext;
        }
    }
}
