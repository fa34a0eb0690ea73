using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Options.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.ActionsParameters.Interfaces
{
    /// <summary>
    /// Describes the content required to display a preconfirmation message for an incoming transaction request
    /// </summary>
    public interface IShowTradeOrderConfirmationMessageActionParams
    {
        /// <summary>
        /// The incoming transaction request which contains the direction, prices and quantity (of delta/static switch is on).  Would be used when constructing the message displayed.
        /// </summary>
        ITransactionRequest TransactionRequest { get; }

        /// <summary>
        /// The incoming take profit option which contains the relative TP data.  This may be <c>null</c> if TP and relative TP was not previously enabled.  In this case, a message without TP will be displayed.
        /// </summary>
        ITakeProfitSelectableTransactionOption TakeProfitOption { get; }

        /// <summary>
        /// The incoming stop loss option which contains the relative SL data.  This may be <c>null</c> if SL and relative SL was not previously enabled.  In this case, a message without SL will be displayed.
        /// </summary>
        IStopLossSelectableTransactionOption StopLossOption { get; }
    }
}
