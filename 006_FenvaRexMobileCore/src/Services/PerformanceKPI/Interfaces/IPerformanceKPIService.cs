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
        /// The KPIs being measured now.
        /// </summary>
        IReadOnlyCollection<KPIData> RunningKpis { get; }
    }
}
