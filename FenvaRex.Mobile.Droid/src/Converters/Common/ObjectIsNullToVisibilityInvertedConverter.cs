/*
 * Reverse of ObjectIsNullToVisibilityConverter. A null value shows the view and any non-null value
 * makes it Gone.
 */
using System;
using System.Globalization;
using Android.Views;
using MvvmCross.Converters;

namespace FenvaRex.Mobile.Droid.Converters.Common
{
    public class ObjectIsNullToVisibilityInvertedConverter : MvxValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value != null ? ViewStates.Gone : ViewStates.Visible;
        }
    }
}
