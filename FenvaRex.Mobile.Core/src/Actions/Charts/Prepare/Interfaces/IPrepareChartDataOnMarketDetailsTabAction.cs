using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Charts;

namespace FenvaRex.Mobile.Core.Actions.Charts.Prepare.Interfaces
{
    /// <summary>
    /// Fills the chart of a market's details tab (its data context) for the market given.
    /// </summary>
    public interface IPrepareChartDataOnMarketDetailsTabAction : IGuardedDataContextAction<MarketChartViewModel, IMarket>
    {
    }
}
