/*
 * Collects a frame-duration histogram for the screens shown between two calls. StartMeasure gets a
 * TotalDuration aggregator from FrameMetricsAggregatorProvider, which attaches it to activities,
 * and returns the provider's log. FinishMeasure stops that aggregator, resets the provider and
 * turns the first result array into a dictionary. The aggregator sits in a static field, so
 * StartMeasure must precede FinishMeasure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Util;
using FenvaRex.Mobile.UITests.Backdoors.Common;
using FenvaRex.Mobile.UITests.Backdoors.Common.Interfaces;
using FenvaRex.Mobile.UITests.Backdoors.Common.Models;
using FenvaRex.Mobile.UITests.Backdoors.Droid.Providers;
using AndroidXFrameMetricsAggregator = AndroidX.Core.App.FrameMetricsAggregator;

namespace FenvaRex.Mobile.UITests.Backdoors.Droid
{
    public class FrameMetricsTotalDurationBackdoors : BackdoorsBase, IFrameMetricsTotalDurationBackdoors, IPerformanceBackdoors
    {
        private static AndroidXFrameMetricsAggregator _frameMetricsAggregator;

        public string StartMeasure() => ResultHandler.Invoke(() =>
        {
            _frameMetricsAggregator = FrameMetricsAggregatorProvider.GetInstance(AndroidXFrameMetricsAggregator.TotalDuration);

            return FrameMetricsAggregatorProvider.GetLog();
        });

        public string FinishMeasure() => ResultHandler.Invoke(Action);

        private static Dictionary<int, int> Action()
        {
            var totalDurationsNullable = _frameMetricsAggregator.Stop();
            var totalDurationsNullableList = totalDurationsNullable?.ToList();
            var totalDurations = totalDurationsNullableList;
            // Clear runs before any check, so the provider's aggregators are stopped and dropped
            // even when this method throws, and the next StartMeasure starts from scratch.
            FrameMetricsAggregatorProvider.Clear();

            if (totalDurations == null)
            {
                throw new NullReferenceException($"FrameMetricsAggregator results are null.");
            }

            const int frameMetricTotalDurationIndex = 0;
            if (totalDurations.Count <= 0)
            {
                throw new NullReferenceException($"FrameMetricsAggregator result Count is {totalDurations.Count} while we need index {frameMetricTotalDurationIndex} for {nameof(AndroidXFrameMetricsAggregator.TotalDuration)}.");
            }
            var totalDurationsArray = totalDurations[frameMetricTotalDurationIndex];

            Dictionary<int, int> totalDurationsDictionary = null;
            // A null array here means no activity was attached to the aggregator; the provider
            // attaches one only when an activity is current or is created later.
            if (totalDurationsArray == null)
            {
                throw new NullReferenceException("totalDurations array is null. Was FrameMetricsAggregator attached to activity?");
            }

            var totalDurationsSize = totalDurationsArray.Size();
            if (totalDurationsSize <= 0)
            {
                throw new ArgumentException($"totalDurationsSize is {totalDurationsSize}. Was activity rendered?");
            }

            // Per the AndroidX contract, each key is a frame duration in milliseconds and each
            // value is the number of frames with that duration; for example, key 16 with value 40
            // means 40 frames took about 16 ms.
            totalDurationsDictionary = new Dictionary<int, int>();
            for (int i = 0; i < totalDurationsArray.Size(); i++)
            {
                var frameSortedIndex = totalDurationsArray.KeyAt(i);
                var frameMetricValue = totalDurationsArray.ValueAt(i);

                totalDurationsDictionary.Add(frameSortedIndex, frameMetricValue);
            }
            return totalDurationsDictionary;
        }
    }
}
