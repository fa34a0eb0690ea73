/*
 * Cancels a stop-limit order after the user confirms in a dialog. Execute first shows a two-button
 * dialog through the dialog service. Only when the second button is chosen does it build a cancel
 * request with the factory from the parameter's order id, market and transaction id, send it
 * through the order data service and return that service's response. A declined dialog yields null
 * instead of a response, so callers must read null as "nothing was cancelled". The action declares
 * that it runs on a background thread.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Factories.OrderRequestsV2.Interfaces;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Attributes;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Services.TradeV2.DataServices;
using FenvaRex.Mobile.Core.Services.TradeV2.Snackbar;

namespace FenvaRex.Mobile.Core.Actions.TradeV2
{
    public class CancelStopLimitOrderV2Action : GuardedResultAction<ICancelStopLimitOrderV2ActionParams, IPlaceOrderV2Response>,
                                                ICancelStopLimitOrderV2Action
    {
        private readonly IStopLimitOrderCancelRequestV2Factory _stopLimitOrderCancelRequestV2Factory;
        private readonly IDialogService _dialogService;
        private readonly IOrdersV2SnackbarService _ordersV2SnackbarService;
        private readonly IOrderDataService _orderDataService;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CancelStopLimitOrderV2Action(IOrdersV2SnackbarService ordersV2SnackbarService,
                                            IOrderDataService orderDataService,
                                            IStopLimitOrderCancelRequestV2Factory stopLimitOrderCancelRequestV2Factory,
                                            IDialogService dialogService)
        {
            _ordersV2SnackbarService = ordersV2SnackbarService;
            _orderDataService = orderDataService;
            _stopLimitOrderCancelRequestV2Factory = stopLimitOrderCancelRequestV2Factory;
            _dialogService = dialogService;
        }

        /// <summary>
        /// Overridden to true so the base action treats Execute as background work rather than
        /// running it on the calling thread.
        /// </summary>
        protected override bool ShouldRunOnBackgroundThread
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => true;
        }

        protected override async Task<IPlaceOrderV2Response> Execute(ICancelStopLimitOrderV2ActionParams parameter, CancellationToken cancellationToken = default)
        {
            // ConfigureAwait(false) lets the continuation resume on any thread, which matches the
            // background execution declared above.
            var confirmed = await AskForConfirmation().ConfigureAwait(false);
            // A declined confirmation returns null rather than a response object, and no request
            // is built or sent.
            if (confirmed is false)
                return null;

            // The cancel request needs only the order, its market and the transaction id.
            var cancelOrderRequest = _stopLimitOrderCancelRequestV2Factory.Create(parameter.OrderId, parameter.Market, parameter.TransactionId);
            // The cancellation token given to Execute is passed on to the data service, and that
            // service's response is returned as is.
            return await _orderDataService.CancelStopLimitOrderV2(cancelOrderRequest, cancellationToken);
        }

        /// <summary>
        /// Returns true only when the user picks the second button, which carries the close-order
        /// text; the first button carries the cancel text.
        /// </summary>
        private async Task<bool> AskForConfirmation()
        {
            // The title and both button labels are looked up by localization key, and the order in
            // which the buttons are added decides which option counts as confirmation.
            var dialogResult = await _dialogService.ShowDialog(DialogBuilder.Builder
                .AddTitle(LocalizationProvider["StopLimit_CancelOrder"])
                .AddFirstButton(LocalizationProvider["Cancel"])
                .AddSecondButton(LocalizationProvider["DangerousDialog_CloseOrderButton"])
                .Create());

            // Only the confirm button confirms. Cancel or a dismissed dialog counts as declined.
            return dialogResult?.Option == DialogOption.Second;
        }
    }
}
