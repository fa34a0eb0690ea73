namespace FenvaRex.Mobile.Core.Localization.Interfaces
{
    public static class LocalizationProviderExtensions
    {
        /// <summary>
        /// The text (letter) kept under the key.
        /// </summary>
        public static string GetLetterByKey(this ILocalizationProvider localizationProvider, string key) => localizationProvider[key];
    }
}
