/*
 * Reads localized strings from an MvvmCross text provider under one fixed namespace key and type
 * name, and can format them with arguments.
 */
#nullable enable

using System.Resources;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using MvvmCross.Localization;

namespace FenvaRex.Mobile.Core.Localization
{
    public class LocalizationProvider : ILocalizationProvider, IMvxLanguageBinder
    {
        private readonly IMvxTextProvider _textProvider;
        private readonly string _typeName;
        private readonly string _namespaceKey;

        public LocalizationProvider(IMvxTextProvider textProvider)
        {
            _textProvider = textProvider;
            _typeName = nameof(Localization);
            // Joins ResourceManager's full name with the type name, giving
            // System.Resources.ResourceManager.Localization as the key.
            _namespaceKey = $"{typeof(ResourceManager).FullName}.{_typeName}";
        }

        public string this[string key] => _textProvider.GetText(_namespaceKey, _typeName, key);

        public string GetText(string entryKey) => this[entryKey];

        /// <summary>
        /// string.Format throws FormatException if the text refers to more placeholders than args
        /// supplies.
        /// </summary>
        public string GetText(string entryKey, params object[] args) => string.Format(this[entryKey], args);
    }
}
