/*
 * Line-count limits for text; named limits point at One or Two where they can, so changing those
 * two changes them as well.
 */
namespace FenvaRex.Mobile.Core.Schemes.Fonts
{
    public static class MaxNumberOfLines
    {
        /// <summary>
        /// int.MinValue marks that no limit was given; it differs from Unlimited, which is 0.
        /// </summary>
        public const int Unspecified = int.MinValue;

        public const int Unlimited = 0;
        public const int One = 1;
        public const int Two = 2;

        public const int BannerSideNote = One;

        public const int PositionDetailsValue = Two;

        public const int RegularSnackbar = Two;
        public const int LongSnackbar = 3;

        public const int ImageAboveTextButton = Two;
        public const int ImageNextToTextButton = Two;

        public const int MarketTag = Two;
        public const int DialogTitle = Two;
        public const int CheckboxText = Two;

        public const int SpotlightMaxLines = 5;

        public const int DisclaimerMaxLines = 5;

        public const int QuickTradeFailure = 3;

        /// <summary>
        /// Literal 2, not Two, so it does not follow a change to Two.
        /// </summary>
        public const int TopAppBarTitle = 2;
    }
}
