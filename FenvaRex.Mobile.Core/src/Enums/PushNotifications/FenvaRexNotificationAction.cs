namespace FenvaRex.Mobile.Core.Enums.PushNotifications
{
    /// <summary>
    /// What a push notification asks the app to do.
    /// </summary>
    public enum FenvaRexNotificationAction
    {
        Other,
        TradeAction,
        TradeHistoryAction,
        ShowPositionAction,
        OpenTrade,
        OpenOrderEntry,
        OpenStopLimitOrders,
        ManagePriceAlerts,
        ManageStopLimitOrders,
        NavigateToAppPage,
        NavigateToCustomUrl,
        NavigateToManagePriceAlerts,
        NavigateToOrderEntry,
        NavigateToOrdersStopLimit
    }
}
