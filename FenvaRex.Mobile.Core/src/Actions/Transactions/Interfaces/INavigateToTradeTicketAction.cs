using FenvaRex.Mobile.Core.Actions.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Transactions.Interfaces
{
    /// <summary>
    /// What callers of NavigateToTradeTicketAction use of it.
    /// </summary>
    public interface INavigateToTradeTicketAction : IGuardedAction<INavigateToTradeTicketParams>
    {
    }
}
