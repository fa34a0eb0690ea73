using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Positions;

namespace FenvaRex.Mobile.Core.Actions.Charts.Prepare.Interfaces
{
    /// <summary>
    /// Fills the chart of the close position screen (its data context).
    /// </summary>
    public interface IPrepareChartDataOnClosePositionAction : IGuardedDataContextAction<IClosePositionViewModel>
    {
    }
}
