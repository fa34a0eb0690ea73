using System.Collections.Generic;
using System.Diagnostics;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Services.PerformanceKPI.Interfaces;
using NLog;
using SOLRIRO.Analytics;

namespace FenvaRex.Mobile.Core.Services.PerformanceKPI
{
    /// <summary>
    /// Times the touch-id availability check from its start to its stop and logs how long it took.
    /// </summary>
    public class PerformanceKPIService : IPerformanceKPIService
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private readonly Stopwatch _touchIdAvailabilityCheck = new Stopwatch();
        private readonly Stopwatch _innerTag = new Stopwatch();
        private readonly Stopwatch _dealTicket = new Stopwatch();
        private readonly Stopwatch _chart = new Stopwatch();
        private readonly List<KPIData> _runningKpis = new List<KPIData>();
        private readonly Dictionary<PerformanceKPIType, (PerformanceKPIContextType Context, Stopwatch Watch)> _tracked = new Dictionary<PerformanceKPIType, (PerformanceKPIContextType, Stopwatch)>();

        /// <summary>
        /// No KPI of this kind is started in this tree, so none is ever running.
        /// </summary>
        public IReadOnlyCollection<KPIData> RunningKpis => _runningKpis;

        public void TraceStartTouchIdAvailabilityCheck() => _touchIdAvailabilityCheck.Restart();

        /// <summary>
        /// Times the opening of a tag's markets from the moment it is asked.
        /// </summary>
        public void StartInnerTagPerformanceKPI() => _innerTag.Restart();

        /// <summary>
        /// Times a deal ticket from the moment it starts loading until its screen shows.
        /// </summary>
        public void StartMeasureDealTicket() => _dealTicket.Restart();

        public void EndMeasureDealTicket()
        {
            if (!_dealTicket.IsRunning)
            {
                return;
            }

            _dealTicket.Stop();
            Logger.Info($"Deal ticket took {_dealTicket.ElapsedMilliseconds} ms");
        }

        public void StartMeasureChart() => _chart.Restart();

        public void CancelMeasureChart() => _chart.Reset();

        public void StartTracking(PerformanceKPIType type, PerformanceKPIContextType context)
        {
            lock (_tracked)
                _tracked[type] = (context, Stopwatch.StartNew());
        }

        public void StopTracking(PerformanceKPIType type)
        {
            (PerformanceKPIContextType Context, Stopwatch Watch) tracked;
            lock (_tracked)
                if (!_tracked.Remove(type, out tracked))
                    return;

            Logger.Info($"{type} ({tracked.Context}) took {tracked.Watch.ElapsedMilliseconds} ms");
        }

        public void TraceStopTouchIdAvailabilityCheck()
        {
            _touchIdAvailabilityCheck.Stop();
            Logger.Info($"Touch id availability check took {_touchIdAvailabilityCheck.ElapsedMilliseconds} ms");
        }
    }
}
