/*
 * Shows the stop loss row only when prepare parameters exist and carry a stop loss value; a null
 * parameter object gives false.
 */
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using MvvmCross.Converters;

namespace FenvaRex.Mobile.Core.Converters.Transaction
{
    public class TradeOrderConfirmationParameterToStopLossVisibilityConverter
        : MvxValueConverter<ITradeOrderConfirmationMessagePrepareParams, bool>
    {
        protected override bool Convert(ITradeOrderConfirmationMessagePrepareParams value) => value?.StopLossValue != null;
    }
}
