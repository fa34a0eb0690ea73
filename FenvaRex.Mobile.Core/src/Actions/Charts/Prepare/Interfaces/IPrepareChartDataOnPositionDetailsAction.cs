using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Charts.Prepare.Interfaces
{
    /// <summary>
    /// Fills the chart of the position details screen (its data context).
    /// </summary>
    public interface IPrepareChartDataOnPositionDetailsAction : IGuardedDataContextAction<IPositionDetailsViewModel>
    {
    }
}
