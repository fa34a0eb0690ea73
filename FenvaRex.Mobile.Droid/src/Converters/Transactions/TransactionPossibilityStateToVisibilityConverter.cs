/*
 * Shows a view only when the bound state equals the state named by the parameter. A parameter that
 * does not parse leaves the view Visible.
 */
using System;
using System.Globalization;
using Android.Views;
using FenvaRex.Mobile.Core.Enums.Trade;
using MvvmCross.Converters;

namespace FenvaRex.Mobile.Droid.Converters.Transactions
{
    public class TransactionPossibilityStateToVisibilityConverter : MvxValueConverter<TransactionPossibilityState, ViewStates>
    {
        protected override ViewStates Convert(TransactionPossibilityState value, Type targetType, object parameter, CultureInfo culture)
        {
            // The parse is case-sensitive, and a null parameter throws on ToString.
            if (Enum.TryParse(parameter.ToString(), out TransactionPossibilityState transactionPossibilityState))
            {
                return value == transactionPossibilityState ? ViewStates.Visible : ViewStates.Gone;
            }

            // The opposite of the inverted converter's default, which makes the view Gone here.
            return ViewStates.Visible;
        }
    }
}
