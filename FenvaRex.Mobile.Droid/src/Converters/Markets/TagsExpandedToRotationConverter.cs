/*
 * Turns the bound view half a turn when expanded: 180 degrees for true and 0 for false.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;

namespace FenvaRex.Mobile.Droid.Converters.Markets
{
    public class TagsExpandedToRotationConverter : MvxValueConverter<bool, int>
    {
        protected override int Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            return value ? 180 : 0;
        }
    }
}
