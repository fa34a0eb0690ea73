/*
 * Holds text keys used to look up shared texts for the settings rows. Each key's value is its own
 * identifier, taken through nameof, so renaming a constant also changes the key string it looks
 * up.
 */
namespace FenvaRex.Mobile.Core.Common
{
    /// <summary>
    /// Text keys of the app's shared texts that the settings rows show.
    /// </summary>
    public static class AppResourceNames
    {
        /// <summary>
        /// nameof yields the bare name, so this value is "TEXT_GOOGLE_ANALYTICS_AGREEMENT" and not
        /// a qualified name.
        /// </summary>
        public const string TEXT_GOOGLE_ANALYTICS_AGREEMENT = nameof(TEXT_GOOGLE_ANALYTICS_AGREEMENT);
        public const string TEXT_SPREAD_BETTING_UNDERSTAND_RISK = nameof(TEXT_SPREAD_BETTING_UNDERSTAND_RISK);
        public const string TEXT_IGNORE_TRADING_RESTRICTIONS = nameof(TEXT_IGNORE_TRADING_RESTRICTIONS);
        public const string TEXT_VOLATILITY = nameof(TEXT_VOLATILITY);
        public const string TEXT_FIXED = nameof(TEXT_FIXED);
        public const string TEXT_AUTOMATIC = nameof(TEXT_AUTOMATIC);
        public const string TEXT_VOLUME = nameof(TEXT_VOLUME);
        public const string TEXT_MOVING_AVERAGE = nameof(TEXT_MOVING_AVERAGE);
        public const string TEXT_BOLLINGER_BANDS = nameof(TEXT_BOLLINGER_BANDS);
        public const string TEXT_NONE = nameof(TEXT_NONE);
        public const string TEXT_CDD_SUBMITTED = nameof(TEXT_CDD_SUBMITTED);
        public const string TEXT_CDD_NOT_SUBMITTED = nameof(TEXT_CDD_NOT_SUBMITTED);
        /// <summary>
        /// Being const, these values are copied into calling assemblies at build time, so changing
        /// one needs those callers rebuilt.
        /// </summary>
        public const string TEXT_2FA_NOT_REQUIRE_DAY = nameof(TEXT_2FA_NOT_REQUIRE_DAY);
    }
}
