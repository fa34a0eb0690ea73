using FenvaRex.Mobile.Core.Models.Chart.Interfaces;

namespace FenvaRex.Mobile.Core.ViewModels.Charts.Interfaces
{
    /// <summary>
    /// Feeds a screen's chart with the orders and positions the screen gives as its source.
    /// </summary>
    public interface ICustomSourceChartDataAdapter
    {
        void SetSource(IChartDataSource source);

        /// <summary>
        /// Asks for the chart to be rebuilt from the source soon; calls close together make one update.
        /// </summary>
        void ScheduleChartUpdate();

        void AttachObservers();

        void DetachObservers();
    }
}
