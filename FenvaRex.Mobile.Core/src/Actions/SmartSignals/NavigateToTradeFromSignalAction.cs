/*
 * Opens the trade ticket from a smart signal. Execute builds TransactionPrepareParams from the
 * signal's market, direction and transaction general type, attaches the signal itself, and passes
 * them with the caller's token to the injected navigation action through its guarded entry point.
 * The action reports itself as a long operation. Its action-source and invocation-origin hooks
 * have empty bodies, so the base handling of those attachments does not run here.
 */
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Common.Interfaces;
using FenvaRex.Mobile.Core.Actions.SmartSignals.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.SmartSignals.Interfaces;
using FenvaRex.Mobile.Core.ViewModels;

namespace FenvaRex.Mobile.Core.Actions.SmartSignals
{
    public class NavigateToTradeFromSignalAction : GuardedAction<ISmartSignalPO>, INavigateToTradeFromSignalAction
    {
        private readonly INavigateToViewModelAction<TradeTicketViewModel, ITransactionPrepareParams> _navigateToTradeAction;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public NavigateToTradeFromSignalAction(INavigateToViewModelAction<TradeTicketViewModel, ITransactionPrepareParams> navigateToTradeAction)
        {
            _navigateToTradeAction = navigateToTradeAction;
        }

        /// <summary>
        /// Opens the trade ticket on the signal's market, in the signal's direction.
        /// </summary>
        protected override Task Execute(ISmartSignalPO parameter, CancellationToken cancellationToken = default) =>
            _navigateToTradeAction.ExecuteGuarded(new TransactionPrepareParams(parameter.Market, parameter.Direction, parameter.TransactionGeneralType) { Signal = parameter }, cancellationToken);

        protected override bool ShouldNotifyAboutLongOperation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnActionSourceAttached(ActionSource actionSource)
        {
         
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnInvocationOriginAttached(InvocationOrigin invocationOrigin)
        {
            
        }
    }
}
