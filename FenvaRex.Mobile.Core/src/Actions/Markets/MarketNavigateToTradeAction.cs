/*
 * Forwards a request to trade on a market, unchanged and with the same cancellation token, to the
 * guarded run of the trade ticket navigation action. The action source and invocation origin hooks
 * are overridden with empty bodies, so attaching either does nothing in this action.
 */
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Markets.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.Actions.Markets
{
    public class MarketNavigateToTradeAction : GuardedAction<IMarketNavigateToTradeParams>, IMarketNavigateToTradeAction
    {
        /// <summary>
        /// This action does the navigation; this class adds no step before or after it.
        /// </summary>
        private readonly INavigateToTradeTicketAction _navigateToTradeTicketAction;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MarketNavigateToTradeAction(INavigateToTradeTicketAction navigateToTradeTicketAction)
        {
            _navigateToTradeTicketAction = navigateToTradeTicketAction;
        }

        /// <summary>
        /// Opens the trade ticket on the market asked for.
        /// </summary>
        protected override Task Execute(IMarketNavigateToTradeParams parameter, CancellationToken cancellationToken = default) =>
            _navigateToTradeTicketAction.ExecuteGuarded(parameter, cancellationToken);

        /// <summary>
        /// This hook is left empty, so an attached action source changes nothing here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnActionSourceAttached(ActionSource actionSource)
        {
        }

        /// <summary>
        /// This hook is left empty, so an attached invocation origin changes nothing here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnInvocationOriginAttached(InvocationOrigin invocationOrigin)
        {
        }
    }
}
