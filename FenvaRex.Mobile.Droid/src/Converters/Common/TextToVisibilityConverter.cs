/*
 * Shows a view when the bound string has non-whitespace content. Null, empty or whitespace-only
 * strings make it Gone.
 */
using System;
using System.Globalization;
using Android.Views;
using MvvmCross.Converters;

namespace FenvaRex.Mobile.Droid.Converters.Common
{
    public class TextToVisibilityConverter : MvxValueConverter<string, ViewStates>
    {
        protected override ViewStates Convert(string value, Type targetType, object parameter, CultureInfo culture)
        {
            return !string.IsNullOrWhiteSpace(value) ? ViewStates.Visible : ViewStates.Gone;
        }

    }
}
