/*
 * Places a trade on a market straight from its row. The trade transaction factory holds the
 * request it builds, and the same request feeds the confirmation, the placing and the success
 * text. The failure path writes onto the row that the execution context holds as the data context
 * before the text is shown. Both outcomes go through the messenger under the quick-trade snackbar
 * key.
 */
using FenvaRex.Domain.Constants;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Utils;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.ActionsParameters;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Markets.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Extensions.MessengerExtensions;
using FenvaRex.Mobile.Core.Models;
using FenvaRex.Mobile.Core.Models.Common.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.Payloads.Snackbars;
using FenvaRex.Mobile.Core.PresentationObjects.Tag.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Trade;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using System.Runtime.CompilerServices;
using IQuickTradeMarketPO = FenvaRex.Mobile.Core.PresentationObjects.Market.IQuickTradeMarketPO;

namespace FenvaRex.Mobile.Core.Actions.Markets
{
    public partial class RequestQuickTradeAction : GuardedAction<IMarketNavigateToTradeParams>, IRequestQuickTradeAction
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
        /// A quick trade places the trade asked for at once, at the quantity the market's ticket starts at, through the
        /// ticket's trade request and placing; the client's quick-trading confirmation (on unless turned off) asks first with
        /// the ticket's confirmation message. A trade the server refuses is the market row's error (the row is the data
        /// context); a placed one is told in the quick-trade snackbar.
        /// </summary>
        protected override async Task Execute(IMarketNavigateToTradeParams parameter, CancellationToken cancellationToken = default)
        {
            // The quantity comes from the preferred market quantity service for this market, with
            // the market's web minimum size as user options. A null minimum size becomes 0 through
            // GetValueOrDefault.
            var tradeParameters = new PrepareTradeTicketParams(parameter.Market, parameter.Direction, _preferredMarketQuantityService.Resolve(
                parameter.Market.Id, null, new UserOptions(parameter.Market.WebMinSize.GetValueOrDefault())));
            // The factory keeps the request it creates, so this call must come before TradeRequest
            // is read on the next line.
            _tradeTransactionFactory.CreateOpenTradeRequest(tradeParameters);
            var request = _tradeTransactionFactory.TradeRequest;
            // The preference is read with true as its default and compared with == true. When it
            // is true, the confirmation is shown, and a decline (false) returns before anything is
            // placed. When it is false or null, the confirmation is skipped.
            if (await _clientPreferencesRepository.GetPreferenceValue(ClientPreferencesKeys.QuickTradingConfirmation, true, false) == true
                && !await _showTradeOrderConfirmationMessageAction.ExecuteGuarded(new ShowTradeOrderConfirmationMessageActionParams(request, null, null), cancellationToken))
                return;

            // The placing action decides whether to stop here. When it says so, this method shows
            // neither a row error nor a snackbar.
            var (shouldReturnEarly, tradeOrder) = await _placeTradeAction.Execute(tradeParameters, request);
            if (shouldReturnEarly)
                return;
            if (!tradeOrder.IsAccepted)
            {
                // The row the trade was started from is the action's data context, fetched from
                // the execution context by its key.
                var quickTradeMarketPO = ExecutionContext.Retrieve<IQuickTradeMarketPO>(ExecutionContextKeys.DataContext);
                // When the order has no error message, its translated status is shown instead.
                quickTradeMarketPO.ErrorMessage = tradeOrder.ErrorMessage ?? tradeOrder.StatusTranslated;
                ShowErrorMessage(quickTradeMarketPO);
                return;
            }
            // Example: direction Buy, quantity 2, a market named Gold and a first order priced
            // 1850 give "<OrderExecuted text>: <Buy text> 2 Gold @ 1850". With no orders, the text
            // after @ is empty.
            ShowSnackbar($"{LocalizationProvider["OrderExecuted"]}: {LocalizationProvider[request.Direction.ToString()]} {request.Quantity} {request.Market.Name} @ {tradeOrder.Orders.FirstOrDefault()?.Price}");
        }

        /// <summary>
        /// These hooks are left empty, so attaching an action source or an invocation origin has no
        /// effect on this action.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnActionSourceAttached(ActionSource actionSource)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnInvocationOriginAttached(InvocationOrigin invocationOrigin)
        {
        }

        /// <summary>
        /// The market's quick-trade error, in the quick-trade snackbar.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowErrorMessage(IQuickTradeMarketPO quickTradeMarketPO)
        {
            ShowSnackbar(quickTradeMarketPO.ErrorMessage);
        }

        /// <summary>
        /// Shows the text in the quick-trade snackbar.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowSnackbar(string snackbarMessage)
        {
            // The payload is sent through the MvvmCross messenger with this action as sender.
            // Success and error texts use the same QuickTradeInfoSnackbar key.
            _messenger.RequestDisplayingSnackbar(this, new SnackbarPayload { Key = SnackbarKeys.QuickTradeInfoSnackbar, Message = snackbarMessage });
        }
    }
}
