using System.Collections.Generic;
using SOLRIRO.Analytics;

namespace FenvaRex.Mobile.Core.Services.PerformanceKPI.Interfaces
{
    /// <summary>
    /// Measures how long the app's key operations take.
    /// </summary>
    public interface IPerformanceKPIService
    {
        void TraceStartTouchIdAvailabilityCheck();

        void TraceStopTouchIdAvailabilityCheck();

        void StartInnerTagPerformanceKPI();

        void StartMeasureDealTicket();

        void EndMeasureDealTicket();

        /// <summary>
        /// Times a full-screen chart from the moment it starts loading; leaving the chart cancels it.
        /// </summary>
        void StartMeasureChart();

        void CancelMeasureChart();

        /// <summary>
        /// The KPIs being measured now.
        /// </summary>
        IReadOnlyCollection<KPIData> RunningKpis { get; }
    }
}
