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
    }
}
