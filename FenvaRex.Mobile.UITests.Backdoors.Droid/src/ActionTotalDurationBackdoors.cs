/*
 * Times an action between two backdoor calls: StartMeasure starts a new stopwatch in a static
 * field shared by all instances, and FinishMeasure stops it and returns the elapsed milliseconds,
 * so StartMeasure must run first.
 */
using System.Diagnostics;
using FenvaRex.Mobile.UITests.Backdoors.Common;
using FenvaRex.Mobile.UITests.Backdoors.Common.Interfaces;
using FenvaRex.Mobile.UITests.Backdoors.Common.Models;

namespace FenvaRex.Mobile.UITests.Backdoors.Droid
{
    public class ActionTotalDurationBackdoors : BackdoorsBase, IActionTotalDurationBackdoors, IPerformanceBackdoors
    {
        private static Stopwatch _stopwatch;

        public string StartMeasure() => ResultHandler.Invoke(() =>
        {
            _stopwatch = Stopwatch.StartNew();

            return $"Stopwatch started: {_stopwatch}";
        });

        public string FinishMeasure()
        {
            double Action()
            {
                _stopwatch.Stop();
                // TotalMilliseconds is a fractional double, so an elapsed time of 1.5 s gives
                // 1500.
                return _stopwatch.Elapsed.TotalMilliseconds;
            }

            return ResultHandler.Invoke(Action);
        }
    }
}
