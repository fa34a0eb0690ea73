/*
 * Shows a view only when the bound quote status equals the status given in the parameter, and
 * makes it Gone otherwise.
 */
using System;
using System.Globalization;
using Android.Views;
using FenvaRex.Domain.Enums;
using MvvmCross.Converters;

namespace FenvaRex.Mobile.Droid.Converters.Quotes
{
    public class QuoteStatusToVisibilityConverter : MvxValueConverter<QuoteStatus, ViewStates>
    {
        protected override ViewStates Convert(QuoteStatus value, Type targetType, object parameter, CultureInfo culture)
        {
            QuoteStatus targetQuoteStatus;

            // The parameter may be a QuoteStatus itself or a string naming one.
            if (parameter is QuoteStatus)
            {
                targetQuoteStatus = (QuoteStatus) parameter;
            }
            else
            {
                // The string is parsed ignoring case. A numeric string such as "2" also parses,
                // even if no member has that value.
                if (!(parameter is string valueText) || !Enum.TryParse(valueText, true, out targetQuoteStatus))
                {
                    // A missing or unparseable parameter leaves the view Visible instead of hiding
                    // it.
                    return ViewStates.Visible;
                }
            }

            return value == targetQuoteStatus ? ViewStates.Visible : ViewStates.Gone;
        }
    }
}
