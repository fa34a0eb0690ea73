using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Charts.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Charts.Interfaces
{
    /// <summary>
    /// What callers of TrackFullChartOpenedAction use of it.
    /// </summary>
    public interface ITrackFullChartOpenedAction : IGuardedDataContextAction<IFullscreenChartViewModel>
    {
    }
}
