/*
 * An MvvmCross converter typed from System.Drawing Color to UIColor that overrides no conversion
 * method.
 */
using MvvmCross.Converters;
using System.Drawing;
using UIKit;

namespace FenvaRex.Mobile.iOS.Converters
{
    public class PlatformColorConverter : MvxValueConverter<Color, UIColor>
    {
    }
}
