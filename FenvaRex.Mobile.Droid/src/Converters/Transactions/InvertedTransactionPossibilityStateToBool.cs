/*
 * Returns true unless the bound state equals the state named by the parameter. A parameter that
 * does not parse also gives true.
 */
using System;
using System.Globalization;
using FenvaRex.Mobile.Core.Enums.Trade;
using MvvmCross.Converters;

namespace FenvaRex.Mobile.Droid.Converters.Transactions
{
    public class InvertedTransactionPossibilityStateToBool : MvxValueConverter<TransactionPossibilityState, bool>
    {
        protected override bool Convert(TransactionPossibilityState value, Type targetType, object parameter, CultureInfo culture)
        {
            // The parse is case-sensitive, and a null parameter throws on ToString.
            return !Enum.TryParse(parameter.ToString(), out TransactionPossibilityState parameterValue)
                || value != parameterValue;
        }
    }
}
