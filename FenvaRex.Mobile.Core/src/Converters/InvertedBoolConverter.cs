/*
 * Negates a boolean in both directions, so a view shows the opposite of a flag.
 */
using MvvmCross.Converters;

namespace FenvaRex.Mobile.Core.Converters
{
    /// <summary>
    /// Two-way boolean negation binding.
    /// </summary>
    public class InvertedBoolConverter : MvxValueConverter<bool, bool>
    {
        /// <summary>
        /// The view gets the negated source value.
        /// </summary>
        protected override bool Convert(bool value) => !value;

        /// <summary>
        /// Negation undoes itself, so writing back restores the source value.
        /// </summary>
        protected override bool ConvertBack(bool value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture) => !value;
    }
}
