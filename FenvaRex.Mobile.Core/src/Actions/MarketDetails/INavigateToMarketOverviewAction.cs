using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams;

namespace FenvaRex.Mobile.Core.Actions.MarketDetails
{
    /// <summary>
    /// What callers of NavigateToMarketOverviewAction use of it.
    /// </summary>
    public interface INavigateToMarketOverviewAction : IGuardedAction<MarketOverviewPrepareParamsV2>
    {
    }
}
