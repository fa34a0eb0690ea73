using FenvaRex.Mobile.Core.Enums.Trade;
using MvvmCross.Converters;

namespace FenvaRex.Mobile.Core.Converters.Transactions
{
    public class TransactionPossibilityStateToBoolConverter
        : MvxValueConverter<TransactionPossibilityState, bool>
    {
    }
}
