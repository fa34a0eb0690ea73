/*
 * Static holder for the app-wide localization provider, set and cleared explicitly. The getter
 * returns null before SetImplementation or after ClearImplementation, so callers must run after
 * setup.
 */
using FenvaRex.Mobile.Core.Localization.Interfaces;

namespace FenvaRex.Mobile.Core.Localization
{
    public static class LocalizationProviderLocator
    {
        private static ILocalizationProvider _localizationProvider = null!;

        public static ILocalizationProvider LocalizationProvider
        {
            get => _localizationProvider;
            private set => _localizationProvider = value;
        }

        public static void SetImplementation(ILocalizationProvider localizationProvider) =>
            LocalizationProvider = localizationProvider;

        public static void ClearImplementation() => LocalizationProvider = null!;
    }
}
