using FenvaRex.Mobile.Core.Localization;

namespace FenvaRex.Mobile.Core.Constants
{
    /// <summary>
    /// Localized texts read by name; each property's name is its localization key, looked up when it is read.
    /// </summary>
    public static class Strings
    {
        public static string PromoScreenList1Text => Get(nameof(PromoScreenList1Text));

        public static string PromoScreenList2Text => Get(nameof(PromoScreenList2Text));

        public static string PromoScreenList3Text => Get(nameof(PromoScreenList3Text));

        public static string PromoScreenList4Text => Get(nameof(PromoScreenList4Text));

        public static string PromoScreenList5Text => Get(nameof(PromoScreenList5Text));

        private static string Get(string key) => LocalizationProviderLocator.LocalizationProvider[key];
    }
}
