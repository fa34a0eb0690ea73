/*
 * Keeps one AndroidX FrameMetricsAggregator per metric flag set and attaches it to app activities
 * as they come and go. GetInstance returns a cached aggregator or creates one, adds the current
 * activity if there is one, and subscribes to activity state changes. The handler then adds each
 * created activity and removes each destroyed one. Clear unsubscribes, then stops and drops all
 * aggregators. Each step writes to a static log that Clear leaves intact.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.App;
using AndroidX.Core.App;
using Microsoft.Maui.ApplicationModel;

namespace FenvaRex.Mobile.UITests.Backdoors.Droid.Providers
{
    public static class FrameMetricsAggregatorProvider
    {
        private static readonly StringBuilder _log = new();
        /// <summary>
        /// Keyed by the metricTypeFlags passed to GetInstance, so equal flags share one aggregator.
        /// </summary>
        private static readonly IDictionary<int, FrameMetricsAggregator> _frameMetricsAggregators = new Dictionary<int, FrameMetricsAggregator>();

        public static string GetLog() => _log.ToString();

        public static FrameMetricsAggregator GetInstance(int metricTypeFlags)
        {
            var wasFrameMetricsAggregatorFetched = _frameMetricsAggregators.TryGetValue(metricTypeFlags, out var frameMetricsAggregator);
            if (wasFrameMetricsAggregatorFetched)
            {
                return frameMetricsAggregator;
            }

            frameMetricsAggregator = new(metricTypeFlags);
            _frameMetricsAggregators[metricTypeFlags] = frameMetricsAggregator;

            // Without a current activity, the aggregator waits for the next Created event to
            // receive one.
            var currentActivity = Platform.CurrentActivity;
            if (currentActivity != null)
            {
                frameMetricsAggregator.Add(currentActivity);
                _log.AppendLine($"{currentActivity} added to {frameMetricsAggregator}.");
            }
            else
            {
                _log.AppendLine($"Waiting for activity for {frameMetricsAggregator}.");
            }

            // Removing before adding keeps a single subscription when GetInstance creates
            // aggregators for several flag sets.
            Platform.ActivityStateChanged -= CurrentOnActivityStateChanged;
            Platform.ActivityStateChanged += CurrentOnActivityStateChanged;

            return frameMetricsAggregator;
        }

        public static void Clear()
        {
            Platform.ActivityStateChanged -= CurrentOnActivityStateChanged;
            foreach (var frameMetricsAggregator in _frameMetricsAggregators.Values)
            {
                frameMetricsAggregator.Stop();
            }
            _frameMetricsAggregators.Clear();
        }

        private static void CurrentOnActivityStateChanged(object sender, ActivityStateChangedEventArgs e)
        {
            try
            {
                // Only Created adds the activity, so each activity is added once.
                if (e.State == ActivityState.Created)
                {
                    // ToList iterates over a snapshot of the entries and gives a List for ForEach.
                    _frameMetricsAggregators.ToList().ForEach(kvp =>
                    {
                        kvp.Value.Add(e.Activity);
                        _log.AppendLine($"{e.Activity} added to {kvp.Value}.");
                    });
                }
                else if (e.State == ActivityState.Destroyed)
                {
                    _frameMetricsAggregators.ToList().ForEach(kvp =>
                    {
                        // Each removal has its own try, so a failure for one aggregator is logged
                        // and the remaining aggregators are still processed.
                        try
                        {
                            kvp.Value.Remove(e.Activity);
                            _log.AppendLine($"{e.Activity} removed from {kvp.Value}.");
                        }
                        catch (Exception exception)
                        {
                            _log.AppendLine($"Exception while removing {e.Activity} from {kvp.Value}: {exception}");
                        }
                    });
                }
            }
            catch (Exception exception)
            {
                // Exceptions are logged rather than rethrown, so the event source sees no failure
                // from this handler.
                _log.AppendLine(exception.ToString());
            }
        }
    }
}
