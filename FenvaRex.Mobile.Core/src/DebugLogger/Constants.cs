/*
 * Nests one static class per feature: the classes ending in Events hold event names, and those
 * ending in Constants hold the property keys sent with them. Because the values are const, they
 * are compiled into each caller, so changing one means rebuilding those callers.
 */
namespace DebugLogger
{
    /// <summary>
    /// Event names and property keys of the debug analytics events (DebugAnalyticsService).
    /// </summary>
    public static class Constants
    {
        public static class DebugAnalyticConstants
        {
            /// <summary>
            /// The brackets are part of the value, so any match or filter on this name must include
            /// them.
            /// </summary>
            public const string Event = "[DebugEvent]";
        }

        public static class FullScreenChartDebugConstants
        {
            public const string IsFullChart = "IsFullChart";
            public const string WasEventReceived = "WasEventReceived";
        }

        public static class InternetRestrictionDebugConstants
        {
            /// <summary>
            /// Only this member's name has a Key suffix; its string value does not.
            /// </summary>
            public const string IsInternetRestrictedKey = "IsInternetRestricted";
            public const string CurrentNetworkAccess = "CurrentNetworkAccess";
            public const string ConnectionProfiles = "ConnectionProfiles";
        }

        public static class InternetRestrictionDebugEvents
        {
            public const string InternetAccessMonitorChange = "Internet Access Monitor Change";
        }

        public static class NavigationMonitorDebugEvents
        {
            /// <summary>
            /// The two fragments have no spaces at their ends, so whoever joins them must add the
            /// spacing.
            /// </summary>
            public const string NavigationMonitorEventFirstPart = "Navigated to";
            public const string NavigationMonitorEventSecondPart = "screen";
        }

        public static class LogoutMonitorDebugConstants
        {
            public const string Reason = "Reason";
            public const string Memory = "Memory";
        }

        public static class LogoutMonitorDebugEvents
        {
            public const string Logout = "Logout";
        }

        public static class SuccessLoginDebugEvents
        {
            public const string Login = "Successful Login";
        }

        public static class SuccessLoginDebugConstants
        {
            public const string Username = "Username";
        }

        /// <summary>
        /// Separate Anotar and AppCenter keys let both sources' messages and stack traces sit in
        /// one property set without overwriting each other.
        /// </summary>
        public static class AppCenterEventConstants
        {
            public const string AppVersion = "AppVersion";
            public const string AnotarExceptionMessage = "Anotar Exception Message";
            public const string AnotarExceptionStackTrace = "Anotar Exception StackTrace";
            public const string AppCenterExceptionMessage = "AppCenter Exception Message";
            public const string AppCenterExceptionStackTrace = "AppCenter Exception StackTrace";
        }
    }
}
