using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Orders.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Charts.Prepare.Interfaces
{
    /// <summary>
    /// What callers of PrepareChartDataOnOrderDetailsAction use of it.
    /// </summary>
    public interface IPrepareChartDataOnOrderDetailsAction : IGuardedDataContextAction<IOrderDetailsViewModel>
    {
    }
}
