/*
 * Serves screen texts from the injected localization provider, each property's name being its key.
 */
using FenvaRex.Mobile.Core.Localization.Interfaces;

namespace FenvaRex.Mobile.Core.Services
{
    public interface ILocalizationService
    {
        string SettingsOrderProceedsDisclaimer { get; }
    }

    /// <summary>
    /// The localized texts the screens read by name.
    /// </summary>
    public class LocalizationService : ILocalizationService
    {
        private readonly ILocalizationProvider _localizationProvider;

        public LocalizationService(ILocalizationProvider localizationProvider)
        {
            _localizationProvider = localizationProvider;
        }

        /// <summary>
        /// Asked of the provider at each read; renaming this property changes the key requested.
        /// </summary>
        public string SettingsOrderProceedsDisclaimer => _localizationProvider[nameof(SettingsOrderProceedsDisclaimer)];
    }
}
