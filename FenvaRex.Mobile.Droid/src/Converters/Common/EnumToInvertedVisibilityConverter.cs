/*
 * Shows a view unless the bound enum's ToBool check against the parameter is true, in which case
 * it becomes Invisible. This is the reverse of EnumToVisibilityConverter.
 */
using System;
using System.Globalization;
using Android.Views;
using FenvaRex.Mobile.Core.Extensions.EnumExtensions;
using MvvmCross.Converters;

namespace FenvaRex.Mobile.Droid.Converters.Common
{
    public class EnumToInvertedVisibilityConverter : MvxValueConverter<Enum, ViewStates>
    {
        protected override ViewStates Convert(Enum value, Type targetType, object parameter, CultureInfo culture)
        {
            return value.ToBool(parameter) ? ViewStates.Invisible : ViewStates.Visible;
        }
    }
}
