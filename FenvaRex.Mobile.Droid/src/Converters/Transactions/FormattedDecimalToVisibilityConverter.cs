/*
 * Hides a view (Gone) when the bound formatted decimal is the factory's empty value, and shows it
 * otherwise.
 */
using System;
using System.Globalization;
using Android.Views;
using FenvaRex.Domain.Models.Interfaces;
using MvvmCross.Converters;
using SOLRIRO.Shared.Abstractions.Factories;

namespace FenvaRex.Mobile.Droid.Converters.Transactions
{
    public class FormattedDecimalToVisibilityConverter : MvxValueConverter<IFormattedDecimal, ViewStates>
    {
        protected override ViewStates Convert(IFormattedDecimal value, Type targetType, object parameter, CultureInfo culture)
        {
            // Price decimals are compared against EmptyPriceDecimal and all other values against
            // EmptyDecimal, using == as defined for these types.
            if (value is IPriceFormattedDecimal priceDecimal
                ? priceDecimal == FormattedDecimalFactory.EmptyPriceDecimal
                : value == FormattedDecimalFactory.EmptyDecimal)
            {
                return ViewStates.Gone;
            }

            return ViewStates.Visible;
        }
    }
}
