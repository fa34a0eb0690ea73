/*
 * An MvvmCross value converter that declares no members and overrides no conversion method.
 */
using MvvmCross.Converters;

namespace FenvaRex.Mobile.iOS.Converters
{
    public class ObjectIsNullToHiddenConverter : MvxValueConverter
    {
    }
}
