namespace FenvaRex.Mobile.Core.Services.Analytics.Interfaces
{
    /// <summary>
    /// The menu pages whose visits are tracked.
    /// </summary>
    public enum AnalyticsMenuPageId
    {
        SettingsNotifications
    }

    public static class AnalyticsMenuPageExtensions
    {
        /// <summary>
        /// Tracks the visit of a menu page through the service's event for that page.
        /// </summary>
        public static void TrackVisitMenuPage(this IAnalyticsService analyticsService, AnalyticsMenuPageId pageId)
        {
            switch (pageId)
            {
                case AnalyticsMenuPageId.SettingsNotifications:
                    analyticsService.TrackVisitNotificationsPage();
                    break;
            }
        }
    }
}
