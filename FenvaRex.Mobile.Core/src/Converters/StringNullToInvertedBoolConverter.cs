/*
 * Yields true only when the string is null; an empty string gives false.
 */
using MvvmCross.Converters;

namespace FenvaRex.Mobile.Core.Converters
{
    public class StringNullToInvertedBoolConverter : MvxValueConverter<string, bool>
    {
        protected override bool Convert(string value) => value == null;
    }
}
