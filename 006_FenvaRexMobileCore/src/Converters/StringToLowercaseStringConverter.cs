using MvvmCross.Converters;

namespace FenvaRex.Mobile.Core.Converters
{
    /// <summary>
    /// Lowercases the bound text for display.
    /// </summary>
    public class StringToLowercaseStringConverter : MvxValueConverter<string, string>
    {
    }
}
