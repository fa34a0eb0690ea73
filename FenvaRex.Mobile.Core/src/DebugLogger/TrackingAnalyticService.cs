using System.Collections.Generic;

namespace DebugLogger
{
    /// <summary>
    /// Sends a debug event with its properties to App Center analytics.
    /// </summary>
    public static class TrackingAnalyticService
    {
        public static void LogTrackEvent(string eventName, IDictionary<string, string> properties) =>
            Microsoft.AppCenter.Analytics.Analytics.TrackEvent(eventName, properties == null ? null : new Dictionary<string, string>(properties));
    }
}
