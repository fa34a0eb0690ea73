/*
 * Lowercases bound text according to the binding's culture.
 */
using MvvmCross.Converters;

namespace FenvaRex.Mobile.Core.Converters
{
    /// <summary>
    /// Lowercases the bound text for display.
    /// </summary>
    public class StringToLowercaseStringConverter : MvxValueConverter<string, string>
    {
        /// <summary>
        /// Null text stays null. A null culture falls back to the current culture, so the casing
        /// follows that locale's rules.
        /// </summary>
        protected override string Convert(string value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture) =>
            value?.ToLower(culture ?? System.Globalization.CultureInfo.CurrentCulture);
    }
}
