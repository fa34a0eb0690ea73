/*
 * Exposes knockout-type labels as localized texts, each looked up under its own property name
 * through nameof.
 */
using FenvaRex.Mobile.Core.Localization;

namespace FenvaRex.Mobile.Core.Resources
{
    /// <summary>
    /// The app's texts that presentation objects read by name.
    /// </summary>
    public static class Strings
    {
        public static string Instrument_KnockoutType_Long => Get(nameof(Instrument_KnockoutType_Long));

        public static string Instrument_KnockoutType_Short => Get(nameof(Instrument_KnockoutType_Short));

        public static string Instrument_KnockoutType_Bull => Get(nameof(Instrument_KnockoutType_Bull));

        public static string Instrument_KnockoutType_Open => Get(nameof(Instrument_KnockoutType_Open));

        public static string Instrument_KnockoutType_Close => Get(nameof(Instrument_KnockoutType_Close));

        /// <summary>
        /// Reads the key in AppResources' current culture; a missing entry returns the key itself,
        /// so a label shows its name rather than null.
        /// </summary>
        private static string Get(string key) => AppResources.ResourceManager.GetString(key, AppResources.Culture) ?? key;
    }
}
