using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.TradeV2.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Charts.Prepare.Interfaces
{
    /// <summary>
    /// What callers of PrepareChartDataOnTradeTicketV2Action use of it.
    /// </summary>
    public interface IPrepareChartDataOnTradeTicketV2Action : IGuardedDataContextAction<ITradeTicketV2ViewModel>
    {
    }
}
