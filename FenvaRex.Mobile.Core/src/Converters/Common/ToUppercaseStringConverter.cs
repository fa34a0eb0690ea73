/*
 * Upper-cases a bound string with the binding culture, or the current culture when none is given.
 */
using MvvmCross.Converters;

namespace FenvaRex.Mobile.Core.Converters.Common
{
    /// <summary>
    /// Converts a string to upper case.
    /// </summary>
    public class ToUppercaseStringConverter : MvxValueConverter<string, string>
    {
        /// <summary>
        /// A null string gives null instead of throwing.
        /// </summary>
        protected override string Convert(string value, Type targetType, object parameter, System.Globalization.CultureInfo culture) =>
            value?.ToUpper(culture ?? System.Globalization.CultureInfo.CurrentCulture);
    }
}
