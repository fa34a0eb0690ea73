using FenvaRex.Mobile.Core.ViewModels.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Charts.Prepare.Interfaces
{
    /// <summary>
    /// The chart data of the classic ticket's stop or limit order, asked for by its ticket's chart action.
    /// </summary>
    public interface IPrepareChartDataOnOrderAction : IPrepareChartDataChildAction<IOrderViewModel>
    {
    }
}
