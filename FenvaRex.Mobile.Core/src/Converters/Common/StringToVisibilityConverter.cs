/*
 * Visibility converter that inherits all of its behavior from the MvvmCross visibility base.
 */
using MvvmCross.Converters;
using MvvmCross.Plugin.Visibility;

namespace FenvaRex.Mobile.Core.Converters.Common
{
    public class StringToVisibilityConverter : MvxVisibilityValueConverter
    {
    }
}
