using FenvaRex.Mobile.Core.Enums.Trade;
using MvvmCross.Converters;

namespace FenvaRex.Mobile.Core.Converters.Transactions
{
    public class TransactionPossibilityStateToBoolConverter
        : MvxValueConverter<TransactionPossibilityState, bool>
    {
        /// <summary>
        /// True when the state is the one given as the binding parameter.
        /// </summary>
        protected override bool Convert(TransactionPossibilityState value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture) =>
            value.Equals(parameter);
    }
}
