/*
 * Passes iOS push notification data to the shared background notification action.
 * HandleNotification forwards the userInfo dictionary and application state to
 * INotificationFromBackgroundAction.ExecuteAsync. It completes when that action does.
 */
using FenvaRex.Mobile.Core.Actions.PushNotifications.Handlers.BackgroundHandlers.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Models.PushNotifications;
using Foundation;
using System.Threading.Tasks;
using MvvmCross.Plugin.Messenger;
using FenvaRex.Mobile.Core.Actions.PushNotifications.Handlers.ForegroundHandlers;

namespace FenvaRex.Mobile.iOS.PushNotifications
{
    public class NotificationsHandler : INotificationsHandler
    {
        private readonly IMvxMessenger _messenger;
        private readonly INotificationFromBackgroundAction _notificationFromBackgroundAction;

        public NotificationsHandler(IMvxMessenger messenger, INotificationFromBackgroundAction notificationFromBackgroundAction)
        {
            _messenger = messenger;
            _notificationFromBackgroundAction = notificationFromBackgroundAction;
        }

        /// <summary>
        /// async Task: an exception thrown by the background action is returned to the caller,
        /// so the caller can await and catch it.
        /// </summary>
        public async Task HandleNotification(NSDictionary userInfo, ApplicationState state)
        {
            // The NSDictionary and state go through unchanged. No parsing or filtering happens
            // here.
            await _notificationFromBackgroundAction.ExecuteAsync(userInfo, state);
        }

        private async void HandleNewNotificationForeground(PushPayload payload)
        {
            await NewNotificationAction.Execute(payload);
        }
    }
}
