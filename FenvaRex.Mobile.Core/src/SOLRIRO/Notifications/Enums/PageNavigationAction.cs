namespace SOLRIRO.Notifications.Enums
{
    /// <summary>
    /// The app page a push notification opens, named by its category.
    /// </summary>
    public enum PageNavigationAction
    {
        OpenPriceAlertsList,
        OpenWatchlistList,
        OpenDepositScreen,
        OpenPersonalPerformanceScreen,
        OpenChasingReturnsScreen,
        OpenMarketOverviewScreen,
        OpenAnalysisScreen
    }
}
