using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Messenger.Messages;
using FenvaRex.Mobile.Core.Services.TradeV2.Interfaces;
using MvvmCross.Plugin.Messenger;
using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Constants;
using SOLRIRO.FenvaRex.Common;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Services.TradeV2.Snackbar
{
    [SingleInstanceIoCRegistration(false)]
    public class OrdersV2SnackbarService : IOrdersV2SnackbarService
    {
        private readonly IMvxMessenger _messenger;
        private readonly IOrdersV2MessageBuilder _ordersV2MessageBuilder;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public OrdersV2SnackbarService(
            IMvxMessenger messenger,
            IOrdersV2MessageBuilder ordersV2MessageBuilder)
        {
            _messenger = messenger;
            _ordersV2MessageBuilder = ordersV2MessageBuilder;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowSnackbar(
            string key, 
            OrderV2Change change,
            SnackbarStyle snackbarStyle = SnackbarStyle.Informational,
            double expiresInSeconds = 5)
        {
            // For stop or limit closing orders and investment positions, notices about working
            // states are suppressed.
            if (change.ChangedOrder.IsStopClosingOrder() ||
                change.ChangedOrder.IsLimitClosingOrder() ||
                change.ChangedOrder.IsInvestmentPosition())
            {
                // A change that leaves such an order working shows no notice.
                if (change.ChangedOrder.OrderStatus == OrderStatus.Working)
                {
                    return;
                }

                // A change from working to working shows no notice either; the check above already
                // returns for a working changed order.
                if (change.PreviousOrder.OrderStatus == OrderStatus.Working &&
                    change.PreviousOrder.OrderStatus == change.ChangedOrder.OrderStatus)
                {
                    return;
                }
            }

            // Other order kinds always get a notice, whatever their status.
            var message = _ordersV2MessageBuilder.GetOrderMessage(change);

            var snackbarMessage = new SnackbarMessage(
                key: key,
                body: message,
                snackbarStyle,
                expiresInSeconds,
                identifier: change.OrderId.ToString()
            );

            _messenger.Publish(snackbarMessage);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowSnackbar(
            string key,
            string message,
            SnackbarStyle snackbarStyle = SnackbarStyle.Informational,
            double expiresInSeconds = 5)
        {
            // Free-text notices carry no identifier because they are not tied to one order.
            var snackbarMessage = new SnackbarMessage(
                key: key,
                body: message,
                snackbarStyle,
                expiresInSeconds
            );

            _messenger.Publish(snackbarMessage);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowSnackbar(
            string key,
            CashEquityOrderUpdateSession session,
            SnackbarStyle snackbarStyle = SnackbarStyle.Informational,
            double expiresInSeconds = 5)
        {
            var message = _ordersV2MessageBuilder.GetOrderMessage(session);

            var snackbarMessage = new SnackbarMessage(
                key: key,
                body: message,
                snackbarStyle,
                expiresInSeconds
            );

            _messenger.Publish(snackbarMessage);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void HideSnackbars(string snackbarKey)
        {
            // Hides every notice shown under this key, not one single notice.
            var snackbarHideMessage = new SnackbarHideMessage(snackbarKey);

            _messenger.Publish(snackbarHideMessage);
        }
    }
}
