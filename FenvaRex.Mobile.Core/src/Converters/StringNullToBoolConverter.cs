/*
 * Binding converter that yields true for any non-null string, including an empty one.
 */
using MvvmCross.Converters;

namespace FenvaRex.Mobile.Core.Converters
{
    public class StringNullToBoolConverter : MvxValueConverter<string, bool>
    {
        protected override bool Convert(string value) => value != null;
    }
}
