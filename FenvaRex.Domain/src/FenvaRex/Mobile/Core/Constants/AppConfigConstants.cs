/*
 * App-wide defaults: snackbar lifetimes in seconds, a search throttle in milliseconds, a
 * version-check delay, starting values for the alert-notification and hedge toggles, and
 * inbox-campaign CSS override settings.
 */
using System;

namespace FenvaRex.Mobile.Core.Constants
{
    public static class AppConfigConstants
    {
        public const int DefaultUndoSnackbarExpiryInSeconds = 5;
        public const int DefaultSnackbarExpiryInSeconds = 5;
        public const int DefaultErrorSnackbarExpiryInSeconds = 4;
        public const int ShortSnackbarExpiryInSeconds = 3;

        public const int SearchQueryThrottlingMs = 1000;

        public const bool InitialAppValueForAlertNotifications = true;

        public const bool InitialAppValueForHedgePreference = false;

        public const int VersionValidationDelay = 2000;

        public const bool CanOverrideCssForInboxCampaigns = true;

        public const string DoNotOverrideCssForSpecificInboxCampaign = "DoNotOverrideCSS";

        /// <summary>
        /// TimeSpan cannot be const, so these are static properties that build their value again on
        /// each read.
        /// </summary>
        public static TimeSpan QuoteChangeTTL => TimeSpan.FromMilliseconds(500);
        public static TimeSpan ExpirationScanFrequency => TimeSpan.FromMilliseconds(250);
    }
}
