/*
 * Reacts to batches of order changes while listening, dispatching each change by its transaction
 * type. A cancelled order raises a dialog or a snackbar depending on the active session type. A
 * conditional order change closes the current view model unless it is the active orders host, then
 * refreshes the order lists. The session service supplies both the active session type and the
 * current view model. StartListening attaches the handler and requests account order updates, and
 * StopListening detaches both in the same order.
 */
using FenvaRex.Mobile.Core.Enums.Navigation;
using FenvaRex.Mobile.Core.Enums.TradeV2;
using Anotar.NLog;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Services.TradeV2.Dialog;
using FenvaRex.Mobile.Core.Services.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Services.TradeV2.Snackbar;
using FenvaRex.Mobile.Core.ViewModels;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Services.TradeV2
{
    [SingleInstanceIoCRegistration(false)]
    public partial class OrdersV2GlobalResponseHandler : IOrdersV2GlobalResponseHandler
    {
        private readonly IMvxNavigationService _navigationService;
        private readonly IOrderV2ChangeHandlingValidator _orderV2ChangeHandlingValidator;
        private readonly IOrdersV2SnackbarService _ordersV2SnackbarService;
        private readonly IOrderV2SessionService _orderV2SessionService;
        private readonly ILocalizationProvider _localizationProvider;
        private readonly INavigationInformationService _navigationInformationService;
        private readonly IGlobalLSUpdatesService _globalLSUpdatesService;
        private readonly IOrdersV2DialogService _ordersV2DialogService;
        /// <summary>
        /// Holds the Delivered subscription between StartListening and StopListening, and is null
        /// when not listening.
        /// </summary>
        private IDisposable _deliveredSubscription;

        public OrdersV2GlobalResponseHandler(
            IMvxNavigationService navigationService,
            IOrdersV2SnackbarService ordersV2SnackbarService,
            IOrderV2SessionService orderV2SessionService,
            ILocalizationProvider localizationProvider,
            INavigationInformationService navigationInformationService,
            IGlobalLSUpdatesService globalLSUpdatesService,
            IOrdersV2DialogService ordersV2DialogService,
            IOrderV2ChangeHandlingValidator orderV2ChangeHandlingValidator)
        {
            _navigationService = navigationService;
            _ordersV2SnackbarService = ordersV2SnackbarService;
            _orderV2SessionService = orderV2SessionService;
            _localizationProvider = localizationProvider;
            _navigationInformationService = navigationInformationService;
            _globalLSUpdatesService = globalLSUpdatesService;
            _ordersV2DialogService = ordersV2DialogService;
            _orderV2ChangeHandlingValidator = orderV2ChangeHandlingValidator;
        }

        public void StartListening()
        {
            // The handler is attached before account order updates are requested, so changes
            // arriving once the feed starts find a listener.
            Subscribe();

            _globalLSUpdatesService.SubscribeAccountOrdersV2Async();
        }

        public void StopListening()
        {
            Unsubscribe();

            _globalLSUpdatesService.Unsubscribe();
        }

        private void Subscribe()
        {
            _deliveredSubscription = Delivered.SubscribeAsync(OnDelivered);
        }

        private void Unsubscribe()
        {
            // Disposing and then clearing the field makes a second call do nothing.
            _deliveredSubscription?.Dispose();
            _deliveredSubscription = null;
        }

        /// <summary>
        /// Because this is async void, an unhandled exception would escape to the calling context,
        /// so the catch logs it instead. An exception also stops the rest of the batch.
        /// </summary>
        private async void OnDelivered(object sender, IList<OrderV2Change> changes)
        {
            try
            {
                foreach (OrderV2Change change in changes)
                {
                    // The session type is read again for each change, so a session started or
                    // ended while an earlier change was awaited affects the next one.
                    var activeSessionType = _orderV2SessionService.GetActiveSessionType();
                    // When the validator reports the session as handled, the whole method returns,
                    // so the remaining changes of this batch are skipped as well as this one.
                    if (_orderV2ChangeHandlingValidator.IsHandled(activeSessionType))
                        return;

                    // Changes of other transaction types do nothing here but still reach the link
                    // check below.
                    switch (change.TransactionTypeV2)
                    {
                        case TransactionTypeV2.Order:
                            await ProcessOrder(change, activeSessionType);
                            break;
                        case TransactionTypeV2.ReverseOcoLeg:
                        case TransactionTypeV2.ConditionalOrderParent:
                        case TransactionTypeV2.ConditionalOrder:
                        case TransactionTypeV2.AssociatedBreakEven:
                            await ProcessConditional(change);
                            break;
                        default:
                            break;
                    }

                    // Any non-null link list, even an empty one, refreshes the active tab, but
                    // only when the current view model is an OrdersV2RootViewModelBase.
                    if (change.OrderLinkV2NotificationList != null)
                    {
                        var viewModel = await GetCurrentViewModel();
                        switch (viewModel)
                        {
                            case OrdersV2RootViewModelBase baseViewModel:
                                await baseViewModel.UpdateActiveTab();
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogTo.Error(e.ToString());
            }
        }

        private async Task ProcessOrder(OrderV2Change change, OrderV2SessionType? activeSessionType)
        {
            // Only cancellations are acted on; other order changes are ignored.
            if (change.OrderIsCancelled)
            {
                // Example: with no active session (null), the snackbar is shown. With an active
                // type, the dialog appears only when the change involves a different session type.
                if (activeSessionType != null && change.ChangeInvolvesDifferentSessionType(activeSessionType.Value))
                {
                    await _ordersV2DialogService.ShowAsync(OrdersV2DialogService.OrderFullyCancelledMessage, _localizationProvider.GetLetterByKey(LocalizableStrings.CancelTitle));
                }
                else
                {
                    _ordersV2SnackbarService.ProcessNotificationWithToken(OrdersV2SnackbarToken.SnackbarTokenOrderCanceled);
                }
            }
        }

        private async Task ProcessConditional(OrderV2Change change)
        {
            // The view model is fetched once, and that same reference is used for both the close
            // and the refresh, even after it has been closed.
            var currentViewModel = await GetCurrentViewModel();
            await CloseChildViewModels(currentViewModel);
            await UpdateConditionalOrderViewModelIfNeeded(change, currentViewModel, OrderTabType.ActiveOrders);
        }

        private async Task<bool> UpdateConditionalOrderViewModelIfNeeded(OrderV2Change change, IMvxViewModel activeOrdersHostViewModel, OrderTabType orderTabType)
        {
            // The first matching case wins, so a view model matching both patterns gets the item
            // tree update.
            switch (activeOrdersHostViewModel)
            {
                case OrdersRootViewModel baseViewModel:
                    await baseViewModel.UpdateOrderItemTrees(orderTabType);
                    break;
                case OrdersV2RootViewModelBase baseViewModel:
                    await baseViewModel.UpdateActiveTab();
                    break;
                default:
                    break;
            }

            // Always true; ProcessConditional discards the result.
            return true;
        }

        private async Task<IMvxViewModel> GetCurrentViewModel()
        {
            return await _orderV2SessionService.GetOrderV2SessionViewModel();
        }

        /// <summary>
        /// The caller waits for the close to finish before the view model refresh that follows.
        /// </summary>
        private async Task CloseChildViewModels(IMvxViewModel currentViewModel)
        {
            // The active orders host stays open; any other current view model is closed.
            if (currentViewModel is ActiveOrdersHostViewModel)
                return;

            await _navigationService.Close(currentViewModel);
        }
    }
}
