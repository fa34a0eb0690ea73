/*
 * Title-cases a bound string with the binding culture, or the current culture when none is given.
 */
using MvvmCross.Converters;

namespace FenvaRex.Mobile.Core.Converters.Common
{
    /// <summary>
    /// Upper-cases the first letter of each word.
    /// </summary>
    public class ToFirstLettersUppercaseStringValueConverter : MvxValueConverter<string, string>
    {
        /// <summary>
        /// Null stays null, and all-caps words are kept as they are, so "NEW york" gives "NEW
        /// York".
        /// </summary>
        protected override string Convert(string value, Type targetType, object parameter, System.Globalization.CultureInfo culture) =>
            value == null ? null : (culture ?? System.Globalization.CultureInfo.CurrentCulture).TextInfo.ToTitleCase(value);
    }
}
