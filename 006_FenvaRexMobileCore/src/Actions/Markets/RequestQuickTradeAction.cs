using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Markets.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Models.Common.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Tag.Interfaces;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using System.Runtime.CompilerServices;
using IQuickTradeMarketPO = FenvaRex.Mobile.Core.PresentationObjects.Market.IQuickTradeMarketPO;

namespace FenvaRex.Mobile.Core.Actions.Markets
{
    /// <summary>
    /// Handles a quick trade request using trade parameters, with the messenger, trade ticket
    /// navigation and client preferences at hand.
    /// </summary>
    public class RequestQuickTradeAction : GuardedAction<IMarketNavigateToTradeParams>, IRequestQuickTradeAction
    {
        private readonly IMvxMessenger _messenger;
        private readonly INavigateToTradeTicketAction _navigateToTradeTicketAction;
        private readonly IClientPreferencesRepository _clientPreferencesRepository;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RequestQuickTradeAction(IMvxMessenger messenger,
                                       INavigateToTradeTicketAction navigateToTradeTicketAction,
                                       IClientPreferencesRepository clientPreferencesRepository)
        {
            _messenger = messenger;
            _navigateToTradeTicketAction = navigateToTradeTicketAction;
            _clientPreferencesRepository = clientPreferencesRepository;
        }

        /// <summary>
        /// A quick trade opens the trade ticket on the market asked for.
        /// </summary>
        protected override Task Execute(IMarketNavigateToTradeParams parameter, CancellationToken cancellationToken = default) =>
            _navigateToTradeTicketAction.ExecuteGuarded(parameter, cancellationToken);

        /// <summary>
        /// Left empty, so the action source has no effect on a quick trade.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnActionSourceAttached(ActionSource actionSource)
        {
        }

        /// <summary>
        /// Left empty, so the invocation origin has no effect on a quick trade.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnInvocationOriginAttached(InvocationOrigin invocationOrigin)
        {
        }

        /// <summary>
        /// Has no body, so nothing is shown for the given market.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowErrorMessage(IQuickTradeMarketPO quickTradeMarketPO)
        {
        }

        /// <summary>
        /// Has no body, so the snackbar text is never displayed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowSnackbar(string snackbarMessage)
        {
        }
    }
}
