/*
 * Makes a view Gone when the bound state equals the state named by the parameter, and shows it for
 * any other state.
 */
using System;
using System.Globalization;
using Android.Views;
using FenvaRex.Mobile.Core.Enums.Trade;
using MvvmCross.Converters;

namespace FenvaRex.Mobile.Droid.Converters.Transactions
{
    public class InvertedTransactionPossibilityStateToVisibilityConverter : MvxValueConverter<TransactionPossibilityState, ViewStates>
    {
        protected override ViewStates Convert(TransactionPossibilityState value, Type targetType, object parameter, CultureInfo culture)
        {
            // The parse is case-sensitive, and a null parameter throws on ToString.
            if (Enum.TryParse(parameter.ToString(), out TransactionPossibilityState transactionPossibilityState))
            {
                return value == transactionPossibilityState
                    ? ViewStates.Gone
                    : ViewStates.Visible;
            }

            // An unparseable parameter hides the view.
            // TransactionPossibilityStateToVisibilityConverter shows it in the same case.
            return ViewStates.Gone;
        }
    }
}
