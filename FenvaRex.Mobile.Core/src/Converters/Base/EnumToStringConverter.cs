/*
 * Turns an enum value into localized text by using the member's name as the lookup key. The
 * localization provider must be injected before the first conversion.
 */
using MvvmCross.Converters;

using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Common.Interfaces;

namespace FenvaRex.Mobile.Core.Converters.Base
{
    public abstract class EnumToStringConverter<TEnum> : MvxValueConverter<TEnum, string>, IInjector<ILocalizationProvider>
    {
        /// <summary>
        /// This stays null until Inject runs, and Convert dereferences it without a check.
        /// </summary>
        protected ILocalizationProvider LocalizationProvider;

        public void Inject(ILocalizationProvider service)
        {
            LocalizationProvider = service;
        }

        /// <summary>
        /// The enum member name is the localization key.
        /// </summary>
        protected override string Convert(TEnum value) => LocalizationProvider[value.ToString()];
    }
}
