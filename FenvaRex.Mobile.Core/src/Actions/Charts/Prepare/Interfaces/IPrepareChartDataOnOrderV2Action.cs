using FenvaRex.Mobile.Core.ViewModels.TradeV2.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Charts.Prepare.Interfaces
{
    /// <summary>
    /// The chart data of the V2 ticket, asked for by its ticket's chart action.
    /// </summary>
    public interface IPrepareChartDataOnOrderV2Action : IPrepareChartDataChildAction<ITradeTicketV2ViewModel>
    {
    }
}
