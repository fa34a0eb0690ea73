using FenvaRex.Mobile.Core.ViewModels.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Charts.Prepare.Interfaces
{
    /// <summary>
    /// The chart data of the classic ticket's trade, asked for by its ticket's chart action.
    /// </summary>
    public interface IPrepareChartDataOnTradeAction : IPrepareChartDataChildAction<ITradeViewModel>
    {
    }
}
