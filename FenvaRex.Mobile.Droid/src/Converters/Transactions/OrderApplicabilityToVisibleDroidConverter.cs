/*
 * Shows a view only for good-till-cancel orders. Every other applicability makes it Gone.
 */
using System;
using System.Globalization;
using Android.Views;
using FenvaRex.Domain.Enums;
using MvvmCross.Converters;

namespace FenvaRex.Mobile.Droid.Converters.Transactions
{
    public class OrderApplicabilityToVisibleDroidConverter : MvxValueConverter<OrderApplicability, ViewStates>
    {
        protected override ViewStates Convert(OrderApplicability value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != OrderApplicability.GoodTillCancel)
            {
                return ViewStates.Gone;
            }

            return ViewStates.Visible;
        }
    }
}
