/*
 * Holds the string keys of client preferences that the settings screen reads and saves on the
 * server. Unlike the text-key classes, the values are written as literals rather than taken
 * through nameof, so renaming a constant leaves its stored key unchanged.
 */
namespace FenvaRex.Mobile.Core.Common
{
    /// <summary>
    /// Keys of the client preferences the settings screen reads and saves on the server.
    /// </summary>
    public static class PreferenceKeys
    {
        /// <summary>
        /// Naming mixes underscores and casing styles, and each value is kept exactly as written,
        /// so none of them should be reformatted.
        /// </summary>
        public const string ClientTERMS_SHOW_ORDER_CONFIRM = "ClientTERMS_SHOW_ORDER_CONFIRM";
        public const string UseGoogleAnalytics = "UseGoogleAnalytics";
        public const string ClientIsAllowedToUseFirebase = "ClientIsAllowedToUseFirebase";
        public const string ClientCan_Override_Trading_Limits = "ClientCan_Override_Trading_Limits";
        public const string AutomaticallyControlChartOrientation = "AutomaticallyControlChartOrientation";
        public const string FixedVolatility = "FixedVolatility";
        public const string ChartIndicators = "ChartIndicators";
        /// <summary>
        /// The only constant whose name differs from its value: the stored key is "Security2FA",
        /// without the Key suffix.
        /// </summary>
        public const string Security2FAKey = "Security2FA";
        public const string ClientSecurity_Biometric_Auth = "ClientSecurity_Biometric_Auth";
        public const string ClientSecurity_Password_Auth = "ClientSecurity_Password_Auth";
        public const string ShowNews = "ShowNews";
        public const string HaveProTradingView = "HaveProTradingView";
        public const string ShowWatchlistUpdated = "ShowWatchlistUpdated";
        public const string ShowWatchlistCrud = "ShowWatchlistCrud";
        public const string ShowWatchlistDelete = "ShowWatchlistDelete";
        public const string ShowWatchlistSuggestions = "ShowWatchlistSuggestions";
        public const string UseVoiceOverEnhancements = "UseVoiceOverEnhancements";
        public const string ShowFind24Statistics = "ShowFind24Statistics";
        public const string ShowPerformanceData = "ShowPerformanceData";
    }
}
