using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Transactions.Interfaces
{
    /// <summary>
    /// What callers of MarketSelectedFromSearchAction use of it.
    /// </summary>
    public interface IMarketSelectedFromSearchAction : IGuardedAction<IMarketPO>
    {
    }
}
