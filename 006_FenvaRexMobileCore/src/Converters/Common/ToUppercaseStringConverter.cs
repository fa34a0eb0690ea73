using MvvmCross.Converters;

namespace FenvaRex.Mobile.Core.Converters.Common
{
    /// <summary>
    /// Converts a string to upper case.
    /// </summary>
    public class ToUppercaseStringConverter : MvxValueConverter<string, string>
    {
    }
}
