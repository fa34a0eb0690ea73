/*
 * Wraps an ILocalizationProvider and exposes a few texts as properties. Each property reads the
 * provider under the property's own name.
 */
using FenvaRex.Mobile.Core.Localization.Interfaces;

namespace FenvaRex.Mobile.Core.Localization
{
    /// <summary>
    /// The app's texts by name, translated through a localization provider.
    /// </summary>
    public class LocalizedAppResources
    {
        private readonly ILocalizationProvider _localizationProvider;

        public LocalizedAppResources(ILocalizationProvider localizationProvider) => _localizationProvider = localizationProvider;

        /// <summary>
        /// Each getter asks the provider again on every read and nothing is cached here, so the
        /// text is whatever the provider returns at that moment.
        /// </summary>
        public string WarningNotificationDisabledTitle => _localizationProvider[nameof(WarningNotificationDisabledTitle)];

        public string WarningNotificationDisabledMessage => _localizationProvider[nameof(WarningNotificationDisabledMessage)];

        public string Close => _localizationProvider[nameof(Close)];

        public string GoToSettings => _localizationProvider[nameof(GoToSettings)];
    }
}
