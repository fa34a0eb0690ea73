/*
 * Runs the shared confirm step for screens that close or change a trade. It may first cancel
 * disabled linked stop/limit orders, then sends a subclass-supplied update request and loads the
 * resulting item by order id through a subclass-supplied lookup. ExecuteCommandAction calls the
 * two abstract methods in a fixed order and writes the result into the data context before
 * refreshing it. A null request result ends the run silently. A non-empty error message is shown
 * in a dialog and stops the run before the screen, snackbar or notification step is touched.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.Trade.Interfaces;
using FenvaRex.Mobile.Core.Actions.PushNotifications;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Enums.PushNotifications;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Helpers;
using FenvaRex.Mobile.Core.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Services.PerformanceKPI.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Trade.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Base;
using FenvaRex.Mobile.Core.Messenger.Messages;
using FenvaRex.Mobile.Core.Payloads.Snackbars;

namespace FenvaRex.Mobile.Core.Commands.TradeConfirmation
{
    /// <summary>
    /// The data context must be a refreshable confirmation screen holding both a linked stop/limit
    /// holder and limit options. The result type must carry transaction result data and a market,
    /// and one value of it is assigned to both TransactionResult and AssociatedStopLimitHolder.
    /// </summary>
    public abstract class CloseConfirmationCommandBuilderBase<T, TResult> : AsyncGuardedDataContextCommandBuilder<T>
        where T : ITransactionConfirmationViewModel, IRefreshable, IAssociatedStopLimitHolderProperties, ITransactionLimitOptionsProperties
        where TResult : ITransactionResultBase, IMarketHolder
    {
        private readonly ILocalizationProvider _localizationProvider;
        private readonly ICheckAndCancelDisabledAssociatedStopLimitsAction _checkAndCancelDisabledAssociatedStopLimitsAction;
        private readonly ICommonDialogsService _dialogService;
        private readonly IPerformanceKPIService _performanceKpiService;
        private readonly TradeAndOrderNotificationConfirmationTriggerAction _tradeAndOrderNotificationConfirmationTriggerAction;
        /// <summary>
        /// Passed unchanged to the notification trigger at the end of each successful run.
        /// </summary>
        private readonly NotificationConfirmationSource _notificationConfirmationSource;

        /// <summary>
        /// When true, disabled linked stop/limit orders are cancelled before the update request is
        /// sent.
        /// </summary>
        protected abstract bool CancelAssociatedStopLimit { get; }

        /// <summary>
        /// Text shown in the three-second success snackbar.
        /// </summary>
        protected abstract string SuccessfulSnackbarTitle { get; }

        protected CloseConfirmationCommandBuilderBase(ILocalizationProvider localizationProvider,
                                                      ICheckAndCancelDisabledAssociatedStopLimitsAction checkAndCancelDisabledAssociatedStopLimitsAction,
                                                      ICommonDialogsService dialogService,
                                                      IPerformanceKPIService performanceKpiService,
                                                      TradeAndOrderNotificationConfirmationTriggerAction tradeAndOrderNotificationConfirmationTriggerAction,
                                                      NotificationConfirmationSource notificationConfirmationSource)
        {
            _localizationProvider = localizationProvider;
            _checkAndCancelDisabledAssociatedStopLimitsAction = checkAndCancelDisabledAssociatedStopLimitsAction;
            _dialogService = dialogService;
            _performanceKpiService = performanceKpiService;
            _tradeAndOrderNotificationConfirmationTriggerAction = tradeAndOrderNotificationConfirmationTriggerAction;
            _notificationConfirmationSource = notificationConfirmationSource;
        }

        /// <summary>
        /// Cancels the disabled linked orders when asked, sends the update, hands the screen the
        /// resulting item and refreshes it, then shows the success message and offers the
        /// notification confirmation. A refused update is told in a dialog.
        /// </summary>
        protected override async Task ExecuteCommandAction(CancellationToken cancellationToken = default)
        {
            // Cleanup is awaited before the request, so the update goes out only after it
            // completes; an exception here stops the run before any request.
            if (CancelAssociatedStopLimit)
                await _checkAndCancelDisabledAssociatedStopLimitsAction.ExecuteAsync(cancellationToken);

            // Null means no order came back; the run then ends with no dialog, snackbar or
            // refresh.
            var tradeOrder = await SendUpdateRequest();
            if (tradeOrder == null)
                return;

            // A non-empty message marks a refused request; the screen keeps its previous result.
            if (!string.IsNullOrEmpty(tradeOrder.ErrorMessage))
            {
                await _dialogService.ShowInfoDialog(tradeOrder.ErrorMessage);
                return;
            }

            // The order id from the reply selects the item to load; for example, order id 42 gives
            // GetResult(42), whose value then fills both context properties.
            var result = await GetResult(tradeOrder.OrderId);
            DataContext.TransactionResult = result;
            DataContext.AssociatedStopLimitHolder = result;
            // Refresh runs after both assignments so the screen redraws from the new result.
            await DataContext.Refresh();

            RequestSnackbar();
            await _tradeAndOrderNotificationConfirmationTriggerAction.ExecuteAsync(_notificationConfirmationSource);
        }
        
        /// <summary>
        /// Loads the item created or changed by the order with the given id.
        /// </summary>
        protected abstract Task<TResult> GetResult(long orderId);
        
        /// <summary>
        /// Sends the subclass's update; return null to end quietly, or set ErrorMessage to show a
        /// refusal dialog.
        /// </summary>
        protected abstract Task<ITradeOrder> SendUpdateRequest();

        protected override void OnActionSourceAttached(ActionSource actionSource)
        {
            base.OnActionSourceAttached(actionSource);
        }

        /// <summary>
        /// A fresh GUID key is made for each call, so every success publishes a distinct snackbar;
        /// with no messenger, nothing is shown.
        /// </summary>
        private void RequestSnackbar()
        {
            Messenger?.Publish(SnackbarMessage.ShowSnackbar(this, new SnackbarPayload
            {
                Key = Guid.NewGuid().ToString(), ExpiresIn = TimeSpan.FromSeconds(3), Message = SuccessfulSnackbarTitle
            }));
        }
    }
}
