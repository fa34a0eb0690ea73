using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Orders.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Charts.Prepare.Interfaces
{
    /// <summary>
    /// What callers of PrepareChartDataOnOrderDetailsV2Action use of it.
    /// </summary>
    public interface IPrepareChartDataOnOrderDetailsV2Action : IGuardedDataContextAction<IOrderDetailsV2ViewModel>
    {
    }
}
