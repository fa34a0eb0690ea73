using FenvaRex.Mobile.Core.Localization;

namespace FenvaRex.Mobile.Core.Common
{
    public partial class ActionSheetOption
    {
        /// <summary>
        /// An option titled by its translation key, with the analytics events of the sheet's button
        /// and of the option.
        /// </summary>
        public ActionSheetOption(int id, string titleTranslationKey, string buttonEventName, string optionEventName)
            : this(id, LocalizationProviderLocator.LocalizationProvider[titleTranslationKey])
        {
            ButtonEventName = buttonEventName;
            OptionEventName = optionEventName;
        }

        public string ButtonEventName { get; }

        public string OptionEventName { get; }
    }

    /// <summary>
    /// Translation keys the code names.
    /// </summary>
    public static class KnownTranslationKeys
    {
        public const string ChartSettingsTitle = "ChartSettings";
    }
}
