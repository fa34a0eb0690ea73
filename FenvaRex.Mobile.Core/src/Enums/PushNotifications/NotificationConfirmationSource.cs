namespace FenvaRex.Mobile.Core.Enums.PushNotifications
{
    /// <summary>
    /// Where the offer to turn push notifications on comes from.
    /// </summary>
    public enum NotificationConfirmationSource
    {
        PriceAlertNotification,
        TradesAndOrdersNotification,
        SettingsToggle
    }
}
