/*
 * Holds resource keys for app-wide labels, such as the tab titles, settings and market-opening
 * texts. Each value equals its constant's name, through nameof.
 */
namespace FenvaRex.Mobile.Core.Localization.Keys
{
    /// <summary>
    /// Keys of the app's localized texts.
    /// </summary>
    public static class AppStrings
    {
        /// <summary>
        /// Renaming a constant changes its key, so the resource entry must be renamed to match.
        /// </summary>
        public const string News = nameof(News);
        public const string Menu = nameof(Menu);
        public const string Inbox = nameof(Inbox);
        public const string Help = nameof(Help);
        public const string SettingsTitle = nameof(SettingsTitle);
        public const string OpeningIn = nameof(OpeningIn);
        public const string Opening = nameof(Opening);
        public const string DaysLetter = nameof(DaysLetter);
        public const string HoursLetter = nameof(HoursLetter);
        public const string MinutesLetter = nameof(MinutesLetter);
        public const string MarketClosed = nameof(MarketClosed);
    }
}
