using FenvaRex.Mobile.Core.ViewModels.Charts.Interfaces;

namespace FenvaRex.Mobile.Core.ViewModels.Interfaces
{
    /// <summary>
    /// The close-position screen, as its commands and actions see it.
    /// </summary>
    public interface IClosePositionViewModel : IChartContainerViewModelBase
    {
    }
}
