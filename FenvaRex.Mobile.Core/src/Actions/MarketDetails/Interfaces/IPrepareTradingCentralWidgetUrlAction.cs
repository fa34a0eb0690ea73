using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.MarketDetails.Interfaces
{
    /// <summary>
    /// What callers of PrepareTradingCentralWidgetUrlAction use of it.
    /// </summary>
    public interface IPrepareTradingCentralWidgetUrlAction : IGuardedResultAction<IMarketTradingWidgetPrepareParam, string>
    {
    }
}
