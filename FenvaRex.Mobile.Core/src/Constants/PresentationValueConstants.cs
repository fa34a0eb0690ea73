/*
 * Shared UI numbers: animation durations, field length limits, alpha values, delays and two string
 * keys built at type initialization.
 */
using FenvaRex.Mobile.Core.Extensions;

namespace FenvaRex.Mobile.Core.Constants
{
    public static class PresentationValueConstants
    {
        /// <summary>
        /// Durations in seconds, each with a millisecond twin below (0.5 and 500, 0.3 and 300, 0.15
        /// and 150, 0.1 and 100); changing one without its twin puts the pair out of step.
        /// </summary>
        public const float LongAnimationDuration = .5f;
        public const float DefaultAnimationDuration = .3f;
        public const float QuickAnimationDuration = .15f;
        public const float SwiftAnimationDuration = .1f;

        public const int SwiftAnimationDurationInMilliseconds = 100;
        public const int DefaultAnimationDurationInMilliseconds = 300;
        public const int LongAnimationDurationInMilliseconds = 500;
        public const int QuickAnimationDurationInMilliseconds = 150;

        public const int MaxDecimalFieldLength = 20;
        public const int MaxWatchlistNameLength = 32;

        /// <summary>
        /// Integer alphas for fully shown and hidden; the float pair below uses 0.5 for the
        /// disabled state.
        /// </summary>
        public const int VisibleAlpha = 1;
        public const int InvisibleAlpha = 0;

        public const float EnabledStateAlpha = 1.0f;
        public const float DisabledStateAlpha = 0.5f;

        public const float SlidingImageFixedImageRatio = 0.66f;

        public const int ChartLoadingDelay = 1600;
        public const int ChartRedrawDelay = 1100;

        public const int AssumedShowOrHideKeyboardTimeInMs = 250;

        public static class Keys
        {
            public static readonly string NavigationMode = nameof(NavigationMode).ToPreferenceKey();
        }

        public static class Values
        {
            /// <summary>
            /// Evaluates to "BROWSEMARKET".
            /// </summary>
            public static readonly string BrowseMarket = nameof(BrowseMarket).ToUpperInvariant();
        }
    }
}
