using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Trade.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Charts.Prepare.Interfaces
{
    /// <summary>
    /// Fills the chart of the trade confirmation screen (its data context).
    /// </summary>
    public interface IPrepareChartDataOnTradeConfirmationAction : IGuardedDataContextAction<ITradeConfirmationViewModel>
    {
    }
}
