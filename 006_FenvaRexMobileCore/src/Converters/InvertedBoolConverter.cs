using MvvmCross.Converters;

namespace FenvaRex.Mobile.Core.Converters
{
    /// <summary>
    /// Two-way boolean negation binding.
    /// </summary>
    public class InvertedBoolConverter : MvxValueConverter<bool, bool>
    {
    }
}
