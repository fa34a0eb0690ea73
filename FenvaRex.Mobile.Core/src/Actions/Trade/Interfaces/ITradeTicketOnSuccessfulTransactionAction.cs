using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.Messenger.Messages.Trade.Base;

namespace FenvaRex.Mobile.Core.Actions.Trade.Interfaces
{
    /// <summary>
    /// What callers of TradeTicketOnSuccessfulTransactionAction use of it.
    /// </summary>
    public interface ITradeTicketOnSuccessfulTransactionAction : IGuardedDataContextAction<ITradeTicketViewModelBase, ITradeOrderResponse>
    {
    }
}
