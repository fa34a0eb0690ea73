using FenvaRex.Mobile.Core.Enums.PushNotifications;
using FenvaRex.Mobile.Core.Extensions.TaskExtensions;

namespace FenvaRex.Mobile.Core.Actions.PushNotifications
{
    public static class TradeAndOrderNotificationConfirmationTriggerActionExtensions
    {
        /// <summary>
        /// Offers the trades-and-orders notifications confirmation when the order asked to be
        /// notified of.
        /// </summary>
        public static void RunOrderConfirmationActions(this TradeAndOrderNotificationConfirmationTriggerAction action, bool areNotificationsEnabled)
        {
            if (areNotificationsEnabled)
            {
                action.ExecuteGuarded(NotificationConfirmationSource.TradesAndOrdersNotification).FireAndForget();
            }
        }
    }
}
