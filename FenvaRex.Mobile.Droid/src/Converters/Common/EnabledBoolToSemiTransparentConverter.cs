/*
 * Maps an enabled flag to an alpha value. Enabled gives 1 and disabled gives 0.5, so disabled
 * controls show half transparent.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;

namespace FenvaRex.Mobile.Droid.Converters.Common
{
    public class EnabledBoolToSemiTransparentConverter : MvxValueConverter<bool, float>
    {
        protected override float Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            return value ? 1 : 0.5f;
        }
    }
}
