/*
 * Turns order notices into messenger messages that show or hide snackbars. The overloads that take
 * an order change or an update session first ask the message builder for text. They then hand that
 * text to the string overload, which wraps the key, text, style and lifetime in a SnackbarPayload
 * and publishes a show message. Token notices reuse the change overload with a null change and the
 * token's text as key. Hiding publishes one message for a key.
 */
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Messenger.Messages;
using FenvaRex.Mobile.Core.Payloads.Snackbars;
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

        /// <summary>
        /// With the defaults, a notice is informational and lasts 5 seconds.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowSnackbar(
            string key, 
            OrderV2Change change,
            SnackbarStyle snackbarStyle = SnackbarStyle.Informational,
            double expiresInSeconds = 5)
        {
            // Every change gets its notice.
            var message = _ordersV2MessageBuilder.CreateMessage(key, change);

            ShowSnackbar(key, message, snackbarStyle, expiresInSeconds);
        }

        /// <summary>
        /// expiresInSeconds goes through TimeSpan.FromSeconds, so 2.5 gives an ExpiresIn of 2.5
        /// seconds.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowSnackbar(
            string key,
            string message,
            SnackbarStyle snackbarStyle = SnackbarStyle.Informational,
            double expiresInSeconds = 5)
        {
            // Free-text notices carry no identifier because they are not tied to one order.
            var snackbarMessage = SnackbarMessage.ShowSnackbar(this, new SnackbarPayload
            {
                Key = key, Message = message, SnackbarStyle = snackbarStyle, ExpiresIn = TimeSpan.FromSeconds(expiresInSeconds)
            });

            // The service keeps no state of its own, so publishing is the only effect of a call.
            _messenger.Publish(snackbarMessage);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowSnackbar(
            string key,
            CashEquityOrderUpdateSession session,
            SnackbarStyle snackbarStyle = SnackbarStyle.Informational,
            double expiresInSeconds = 5)
        {
            var message = _ordersV2MessageBuilder.CreateMessage(key, session);

            ShowSnackbar(key, message, snackbarStyle, expiresInSeconds);
        }

        /// <summary>
        /// The cast picks the change overload, because a bare null would match the string, change
        /// and session overloads alike and not compile; the builder then receives a null change.
        /// </summary>
        public void ProcessNotificationWithToken(OrdersV2SnackbarToken token) =>
            ShowSnackbar(token.ToString(), (OrderV2Change)null);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void HideSnackbars(string snackbarKey)
        {
            // Hides every notice shown under this key, not one single notice.
            var snackbarHideMessage = SnackbarMessage.HideSnackbars(this, snackbarKey);

            // Pass the same key that ShowSnackbar used to hide those notices.
            _messenger.Publish(snackbarHideMessage);
        }
    }
}
