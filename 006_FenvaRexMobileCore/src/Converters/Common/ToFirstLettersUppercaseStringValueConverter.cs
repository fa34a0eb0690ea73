using MvvmCross.Converters;

namespace FenvaRex.Mobile.Core.Converters.Common
{
    /// <summary>
    /// Upper-cases the first letter of each word.
    /// </summary>
    public class ToFirstLettersUppercaseStringValueConverter : MvxValueConverter<string, string>
    {
    }
}
