/*
 * Cancels an order through an action that first asks the user to confirm, then reports a failed
 * cancel in an error snack bar. When an action source is attached to the command, it is forwarded
 * into the action's execution context, if the action exposes one. The snack bar is decided only
 * after the guarded action returns its result.
 */
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.Actions.Orders.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.Orders.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Models.Orders;
using FenvaRex.Mobile.Core.PresentationObjects;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Messenger.Messages;
using FenvaRex.Mobile.Core.Payloads.Snackbars;

namespace FenvaRex.Mobile.Core.Commands.Orders
{
    public class CancelOrderCommandBuilder : AsyncGuardedDataContextCommandBuilder<IViewModelBase, IOrderPO>, ICancelOrderCommandBuilder
    {
        public const int MinValidMessageLength = 3;

        private readonly ICancelOrderWithConfirmationAction _cancelOrderWithConfirmationAction;
        /// <summary>
        /// Supplies the localized text that starts the failure message.
        /// </summary>
        private readonly ILocalizationProvider _localizationProvider;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CancelOrderCommandBuilder(
            ICancelOrderWithConfirmationAction cancelOrderWithConfirmationAction,
            ILocalizationProvider localizationProvider)
        {
            _cancelOrderWithConfirmationAction = cancelOrderWithConfirmationAction;
            _localizationProvider = localizationProvider;
        }

        /// <summary>
        /// The cast is conditional: if the injected action is not an IExecutionContextHolder or has
        /// no context, the source is not forwarded, but the base call still runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnActionSourceAttached(ActionSource actionSource)
        {
            base.OnActionSourceAttached(actionSource);

            (_cancelOrderWithConfirmationAction as IExecutionContextHolder)?.ExecutionContext?.Attach(ExecutionContextKeys.ActionSource, actionSource);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Cancels the order after the user confirms, and reports a failure in a snack bar.
        /// </summary>
        protected override async Task ExecuteCommandAction(IOrderPO parameter, CancellationToken cancellationToken = default)
        {
            // Awaited to the end, so nothing is shown while the confirmation dialog is open.
            var result = await _cancelOrderWithConfirmationAction.ExecuteGuarded(parameter, cancellationToken);
            ShowFailedSnackBar(result);
        }

        private void ShowFailedSnackBar(CancelOrderActionResult result)
        {
            // Only a failed cancel shows a snack bar; a declined dialog or a cancelled order shows
            // nothing. The server's message is shown with the localized text.
            if (result == null || result.IsDialogCancelled || result.TradeOrder?.IsSuccessfullyCancelled == true) return;

            // A null Messenger publishes nothing. Each snack bar gets a fresh GUID key and an
            // error style, and expires after three seconds. Trim drops the trailing space when the
            // server message is null or empty, leaving only the localized text.
            Messenger?.Publish(SnackbarMessage.ShowSnackbar(this, new SnackbarPayload
            {
                Key = Guid.NewGuid().ToString(), ExpiresIn = TimeSpan.FromSeconds(3), SnackbarStyle = SnackbarStyle.Error,
                Message = $"{_localizationProvider["Message090"]} {result.TradeOrder?.ErrorMessage}".Trim()
            }));
        }
    }
}
