/*
 * Asks the user to confirm deleting an order, then passes the order to an inner cancel action and
 * reports what it returned. Execute shows a two-button dialog and returns a fixed result unless
 * the first (Delete) button was picked. Otherwise it runs the guarded cancel on the order's domain
 * object and wraps whatever comes back. A snackbar is published only when the returned trade order
 * reports a successful cancel. All four collaborators must be given at construction.
 */
#region using

using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Orders.Interfaces;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Messenger.Messages;
using FenvaRex.Mobile.Core.Payloads.Snackbars;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Models.Orders;
using FenvaRex.Mobile.Core.PresentationObjects;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Services.PerformanceKPI.Interfaces;
using FenvaRex.Mobile.Core.Resources;
using MvvmCross.Plugin.Messenger;

#endregion

namespace FenvaRex.Mobile.Core.Actions.Orders
{
    public class CancelOrderWithConfirmationAction
        : GuardedResultAction<IOrderPO, CancelOrderActionResult>, ICancelOrderWithConfirmationAction
    {
        private readonly ICancelOrderAction _cancelOrderAction;
        private readonly IDialogService _dialogService;
        private readonly IMvxMessenger _messenger;
        private readonly IPerformanceKPIService _performanceKpiService;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CancelOrderWithConfirmationAction(
            ICancelOrderAction cancelOrderAction,
            IDialogService dialogService,
            IMvxMessenger messenger,
            IPerformanceKPIService performanceKpiService)
        {
            // Each dependency is checked here, so a missing one fails when the action is built
            // rather than when the dialog or the cancel is first used.
            _cancelOrderAction = cancelOrderAction ?? throw new ArgumentNullException(nameof(cancelOrderAction));
            _dialogService = dialogService ?? throw new ArgumentNullException(nameof(dialogService));
            _messenger = messenger ?? throw new ArgumentNullException(nameof(messenger));
            _performanceKpiService = performanceKpiService ?? throw new ArgumentNullException(nameof(performanceKpiService));
        }

        protected override bool ShouldRunOnBackgroundThread
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowOrderDeletedSnackbarMessage() => _messenger.Publish(SnackbarMessage.ShowSnackbar(this, new SnackbarPayload
        {
            Key = Guid.NewGuid().ToString(), Message = LocalizationProvider["Global_Orders_Order_deleted"], ExpiresIn = TimeSpan.FromSeconds(3), SnackbarStyle = SnackbarStyle.Informational
        }));

        /// <summary>
        /// Asks the user to confirm, then cancels the order; a declined dialog sends nothing.
        /// </summary>
        protected override async Task<CancelOrderActionResult> Execute(IOrderPO parameter, CancellationToken cancellationToken = default)
        {
            var dialogResult = await _dialogService.ShowDialog(DialogBuilder.Builder
                .AddTitle(LocalizationProvider["CancelOrderCommandBuilderDeleteOrderTitle"])
                .AddMessage(LocalizationProvider["CancelOrderCommandBuilderDeleteOrderMessage"])
                .AddFirstButton(LocalizationProvider["Delete"])
                .AddSecondButton(LocalizationProvider["Cancel"])
                .Create());
            // A null dialog result is handled like the second (Cancel) button: the inner cancel is
            // never called and no snackbar is shown.
            if (dialogResult?.Option != DialogOption.First)
                return new CancelOrderActionResult(false, true);

            // The inner cancel receives the order's domain object rather than the presentation
            // wrapper, together with the caller's cancellation token.
            var tradeOrder = await _cancelOrderAction.ExecuteGuarded(parameter.Order, cancellationToken);
            // Comparing with true makes a null result skip the snackbar in the same way as a
            // cancel that did not succeed.
            if (tradeOrder?.IsSuccessfullyCancelled == true)
                ShowOrderDeletedSnackbarMessage();
            // The result is built from the trade order even when it is null or not cancelled, so
            // callers see the inner outcome rather than the fixed declined result.
            return new CancelOrderActionResult(tradeOrder);
        }
    }
}
