/*
 * An MvvmCross converter typed from System.Drawing Color to CGColor that overrides no conversion
 * method.
 */
using CoreGraphics;
using MvvmCross.Converters;
using System.Drawing;

namespace FenvaRex.Mobile.iOS.Converters
{
    public class PlatformCGColorConverter : MvxValueConverter<Color, CGColor>
    {
    }
}
