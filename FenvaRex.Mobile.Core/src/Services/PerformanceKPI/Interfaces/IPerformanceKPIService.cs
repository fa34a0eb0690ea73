using System.Collections.Generic;
using FenvaRex.Mobile.Core.Enums;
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

        /// <summary>
        /// Times an operation of the kind from now (again from now when it already runs).
        /// </summary>
        void StartTracking(PerformanceKPIType type, PerformanceKPIContextType context);

        /// <summary>
        /// Ends the timing of the kind and logs how long it took; one not started is left.
        /// </summary>
        void StopTracking(PerformanceKPIType type);
    }
}
