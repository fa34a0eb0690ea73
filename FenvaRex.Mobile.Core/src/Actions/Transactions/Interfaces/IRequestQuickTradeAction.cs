using FenvaRex.Mobile.Core.Actions.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Transactions.Interfaces
{
    /// <summary>
    /// What callers of RequestQuickTradeAction use of it.
    /// </summary>
    public interface IRequestQuickTradeAction : IGuardedAction<IMarketNavigateToTradeParams>
    {
    }
}
