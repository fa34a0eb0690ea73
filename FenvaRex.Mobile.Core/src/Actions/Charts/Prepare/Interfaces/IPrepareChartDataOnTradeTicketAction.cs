using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Charts.Prepare.Interfaces
{
    /// <summary>
    /// What callers of PrepareChartDataOnTradeTicketAction use of it.
    /// </summary>
    public interface IPrepareChartDataOnTradeTicketAction : IGuardedDataContextAction<ITradeTicketViewModelBase>
    {
    }
}
