/*
 * Declares a string-to-string converter that holds a localization provider field.
 */
using MvvmCross.Converters;

using FenvaRex.Mobile.Core.Localization.Interfaces;

namespace FenvaRex.Mobile.Core.Converters.Common
{
    public class StringToFormattedStringFromTextSourceConverter : MvxValueConverter<string, string>
    {
        private readonly ILocalizationProvider _localizationProvider;
    }
}
