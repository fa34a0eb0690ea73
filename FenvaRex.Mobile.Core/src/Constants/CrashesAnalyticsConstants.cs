namespace FenvaRex.Mobile.Core.Constants
{
    /// <summary>
    /// Provides constants required for crash reporting.
    /// </summary>
    public static class CrashesAnalyticsConstants
    {
        /// <summary>
        /// The name of the error attachment file.
        /// </summary>
        public const string ErrorAttachmentName = "ErrorAttachment";

        /// <summary>
        /// The base file name of the logs file.  
        /// </summary>
        public const string LogsFileName = "logs.txt";

        /// <summary>
        /// User information for diagnostics.
        /// </summary>
        public const string UserInfo = "UserInfo";

        /// <summary>
        /// Internet info for diagnostics.
        /// </summary>
        public const string InternetInfo = "InternetInfo";

        /// <summary>
        /// Timestamped events log.
        /// </summary>
        public const string EventsLog = "EventsLog";

        /// <summary>
        /// DraleLia addresses info.
        /// </summary>
        public const string DraleLiaAddresses = "DraleLiaAddresses";
    }
}
