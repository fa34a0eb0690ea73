/*
 * Removes a view from layout (Gone) when the bound object is null, and shows it for any non-null
 * value.
 */
using System;
using System.Globalization;
using Android.Views;
using MvvmCross.Converters;

namespace FenvaRex.Mobile.Droid.Converters.Common
{
    public class ObjectIsNullToVisibilityConverter : MvxValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value == null ? ViewStates.Gone : ViewStates.Visible;
        }
    }
}
