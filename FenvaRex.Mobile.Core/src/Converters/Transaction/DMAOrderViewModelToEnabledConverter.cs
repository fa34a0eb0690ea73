/*
 * Binding converter typed from an amount-and-price transaction option to bool. It declares no
 * members, so the base converter's behaviour applies unchanged.
 */
using FenvaRex.Mobile.Core.PresentationObjects.Orders;
using MvvmCross.Converters;

namespace FenvaRex.Mobile.Core.Converters.Transaction
{
    public class DMAOrderViewModelToEnabledConverter
        : MvxValueConverter<IAmountPriceTransactionOptionPO, bool>
    {
    }
}
