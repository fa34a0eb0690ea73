using FenvaRex.Mobile.Core.Actions.ActionsParameters.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Transactions.Interfaces
{
    /// <summary>
    /// What callers of ShowTradeOrderConfirmationMessageAction use of it.
    /// </summary>
    public interface IShowTradeOrderConfirmationMessageAction : IGuardedResultAction<IShowTradeOrderConfirmationMessageActionParams, bool>
    {
    }
}
