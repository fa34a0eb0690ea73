/*
 * Shows a view when the bound enum's ToBool check against the parameter is true. Otherwise the
 * view becomes Invisible and keeps its layout space.
 */
using System;
using System.Globalization;
using Android.Views;
using FenvaRex.Mobile.Core.Extensions.EnumExtensions;
using MvvmCross.Converters;

namespace FenvaRex.Mobile.Droid.Converters.Common
{
    public class EnumToVisibilityConverter : MvxValueConverter<Enum, ViewStates>
    {
        protected override ViewStates Convert(Enum value, Type targetType, object parameter, CultureInfo culture)
        {
            return value.ToBool(parameter) ? ViewStates.Visible : ViewStates.Invisible;
        }
    }
}
