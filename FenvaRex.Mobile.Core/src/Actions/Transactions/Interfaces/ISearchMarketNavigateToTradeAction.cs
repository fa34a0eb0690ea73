using FenvaRex.Mobile.Core.Actions.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Transactions.Interfaces
{
    /// <summary>
    /// What callers of SearchMarketNavigateToTradeAction use of it.
    /// </summary>
    public interface ISearchMarketNavigateToTradeAction : IGuardedAction<IMarketNavigateToTradeParams>
    {
    }
}
