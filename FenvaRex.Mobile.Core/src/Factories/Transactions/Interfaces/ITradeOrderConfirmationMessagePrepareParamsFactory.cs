/*
 * Declares a factory that turns the parameters of the show-trade-order-confirmation-message action
 * into the prepare parameters the confirmation message is opened with.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;

namespace FenvaRex.Mobile.Core.Factories.Transactions.Interfaces
{
    public interface ITradeOrderConfirmationMessagePrepareParamsFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        ITradeOrderConfirmationMessagePrepareParams Create(IShowTradeOrderConfirmationMessageActionParams parameter);
    }
}
