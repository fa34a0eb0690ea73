using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Mobile.Core.ViewModels.Charts.Interfaces
{
    /// <summary>
    /// Feeds a chart with all the open positions and working orders of one market.
    /// </summary>
    public interface IGetAllOrdersAndPositionsChartDataForExtendedAdapter
    {
        void SetMarket(IMarket market);

        void SetChart(MarketChartViewModel chart);

        /// <summary>
        /// Asks for the chart to be rebuilt soon; calls close together make one update.
        /// </summary>
        void ScheduleChartUpdate();

        void AttachObservers();

        void DetachObservers();
    }
}
