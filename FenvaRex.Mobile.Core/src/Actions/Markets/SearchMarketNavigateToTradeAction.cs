/*
 * Handles the trade button on a market found by search. The market's id is recorded with the
 * recent market searches service, then the request goes on unchanged to the trade ticket
 * navigation action. The action source and invocation origin hooks are empty overrides.
 */
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Markets.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.Services.Interfaces;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.Actions.Markets
{
    public class SearchMarketNavigateToTradeAction : GuardedAction<IMarketNavigateToTradeParams>, ISearchMarketNavigateToTradeAction
    {
        private readonly IRecentMarketSearchesService _recentMarketSearchesService;
        private readonly INavigateToTradeTicketAction _navigateToTradeTicketAction;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SearchMarketNavigateToTradeAction(IRecentMarketSearchesService recentMarketSearchesService,
                                                 INavigateToTradeTicketAction navigateToTradeTicketAction)
        {
            _recentMarketSearchesService = recentMarketSearchesService;
            _navigateToTradeTicketAction = navigateToTradeTicketAction;
        }

        /// <summary>
        /// The market leads the recent searches, then its trade ticket opens.
        /// </summary>
        protected override Task Execute(IMarketNavigateToTradeParams parameter, CancellationToken cancellationToken = default)
        {
            // The id is recorded synchronously before navigating, so the search is kept even when
            // the ticket navigation later fails or is cancelled.
            _recentMarketSearchesService.AddMarketSearch(parameter.Market.Id);
            // The navigation's task is returned rather than awaited, so this method's task
            // completes when the ticket navigation does.
            return _navigateToTradeTicketAction.ExecuteGuarded(parameter, cancellationToken);
        }

        /// <summary>
        /// These hooks are left empty, so an attached action source or invocation origin changes
        /// nothing here.
        /// </summary>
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
