namespace FenvaRex.Mobile.Core.Constants.Preferences
{
    /// <summary>
    /// Keys of the client preferences that switch the push notifications on or off.
    /// </summary>
    public static class NotificationPreferences
    {
        public const string PriceAlertPushNotifications = "PriceAlertPushNotifications";
        public const string OrderPushNotifications = "OrderPushNotifications";

        public static readonly string[] All = { PriceAlertPushNotifications, OrderPushNotifications };
    }
}
