using System.Collections.Generic;
using System.Diagnostics;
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
        private readonly List<KPIData> _runningKpis = new List<KPIData>();

        /// <summary>
        /// No KPI of this kind is started in this tree, so none is ever running.
        /// </summary>
        public IReadOnlyCollection<KPIData> RunningKpis => _runningKpis;

        public void TraceStartTouchIdAvailabilityCheck() => _touchIdAvailabilityCheck.Restart();

        /// <summary>
        /// Times the opening of a tag's markets from the moment it is asked.
        /// </summary>
        public void StartInnerTagPerformanceKPI() => _innerTag.Restart();

        public void TraceStopTouchIdAvailabilityCheck()
        {
            _touchIdAvailabilityCheck.Stop();
            Logger.Info($"Touch id availability check took {_touchIdAvailabilityCheck.ElapsedMilliseconds} ms");
        }
    }
}
