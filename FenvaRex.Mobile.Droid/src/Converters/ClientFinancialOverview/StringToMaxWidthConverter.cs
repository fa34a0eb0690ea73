/*
 * Returns the int parameter as a max width when the text has content. Returns int.MaxValue when
 * the text is null, empty or whitespace, or when the parameter is missing.
 */
using System;
using System.Globalization;
using FenvaRex.Mobile.Core.Converters.Base;
using MvvmCross.Converters;

namespace FenvaRex.Mobile.Droid.Converters.ClientFinancialOverview
{
    public class StringToMaxWidthConverter : MvxValueConverter<string, int>
    {
        protected override int Convert(string value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only a boxed int matches. A string parameter such as "200" falls through to
            // int.MaxValue.
            if (parameter is int maxWidth)
            {
                return string.IsNullOrWhiteSpace(value) ? int.MaxValue : maxWidth;
            }

            return int.MaxValue;
        }
    }
}
