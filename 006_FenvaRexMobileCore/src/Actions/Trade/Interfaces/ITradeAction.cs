using FenvaRex.Mobile.Core.Actions.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Trade.Interfaces
{
    /// <summary>
    /// What callers of TradeAction use of it.
    /// </summary>
    public interface ITradeAction : IGuardedAction<ITradeParameters>
    {
    }
}
