/*
 * Looks up the close-position screen's texts through the localization provider. Each property
 * passes its own name as the key, so renaming a property changes which key it reads.
 */
using FenvaRex.Mobile.Core.Localization.Interfaces;

namespace FenvaRex.Mobile.Core.ViewModels.Positions
{
    /// <summary>
    /// The localized texts of the close-position screen.
    /// </summary>
    public class ClosePositionResources
    {
        private readonly ILocalizationProvider _localizationProvider;

        /// <summary>
        /// Only the provider is stored. Every property read is a fresh lookup, so the texts follow
        /// whatever the provider returns at that moment.
        /// </summary>
        public ClosePositionResources(ILocalizationProvider localizationProvider) =>
            _localizationProvider = localizationProvider;

        public string Messages_Tradetype_Quoted => _localizationProvider[nameof(Messages_Tradetype_Quoted)];

        public string Messages_Tradetype_NonQuoted => _localizationProvider[nameof(Messages_Tradetype_NonQuoted)];

        public string Messages_Quote_Empty => _localizationProvider[nameof(Messages_Quote_Empty)];

        public string ErrorConnectionInterrupted => _localizationProvider[nameof(ErrorConnectionInterrupted)];
    }
}
