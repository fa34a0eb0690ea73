using FenvaRex.Mobile.Core.Actions.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Transactions.Interfaces
{
    /// <summary>
    /// What callers of MarketNavigateToTradeAction use of it.
    /// </summary>
    public interface IMarketNavigateToTradeAction : IGuardedAction<IMarketNavigateToTradeParams>
    {
    }
}
