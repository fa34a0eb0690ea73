/*
 * Shows a view only when the bound formatted text has visible content. Otherwise the view is
 * removed from layout as Gone.
 */
using System;
using System.Globalization;
using Android.Views;
using FenvaRex.Mobile.Core.Models.FormattedText;
using MvvmCross.Converters;

namespace FenvaRex.Mobile.Droid.Converters.Common
{
    public class FormattedTextToVisibilityConverter : MvxValueConverter<FormattedText, ViewStates>
    {
        protected override ViewStates Convert(FormattedText value, Type targetType, object parameter, CultureInfo culture)
        {
            // Covers a null FormattedText, a null FullText, and text made only of whitespace.
            if (string.IsNullOrWhiteSpace(value?.FullText))
            {
                return ViewStates.Gone;
            }

            return ViewStates.Visible;
        }
    }
}
