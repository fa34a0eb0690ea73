/*
 * Renders order text in bold for every status except Executed, which uses the normal typeface.
 */
using System;
using System.Globalization;
using Android.Graphics;
using FenvaRex.Domain.Enums;
using MvvmCross.Converters;

namespace FenvaRex.Mobile.Droid.Converters.Transactions
{
    public class OrderStatusToTextStyleConverter : MvxValueConverter<OrderStatus, TypefaceStyle>
    {
        protected override TypefaceStyle Convert(OrderStatus value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != OrderStatus.Executed)
            {
                return TypefaceStyle.Bold;
            }

            return TypefaceStyle.Normal;
        }
    }
}
