/*
 * Measures elapsed time per key: StartTimeMeasure stores a freshly started stopwatch under the
 * key, and StopTimeMeasure stops it and reports seconds and milliseconds through the shared Output
 * sink.
 */
using System.Collections.Generic;
using System.Diagnostics;

namespace SOLRIRO.DebugTools.Helpers {
    public static partial class DebuggingHelper {
        public static class Time {
            private static readonly IDictionary<object, Stopwatch> Times = new Dictionary<object, Stopwatch>();

            public static void StartTimeMeasure(object key) {
                if (Times.ContainsKey(key)) {
                    Times[key].Stop();
                }

                var stopwatch = new Stopwatch();
                stopwatch.Start();
                Times[key] = stopwatch;
            }

            public static void StopTimeMeasure(object key) {
                // A key that was never started is ignored without output.
                if (!Times.TryGetValue(key, out var stopwatch)) {
                    return;
                }

                stopwatch.Stop();
                // The entry stays after stopping, so a second stop with no new start reports the
                // same elapsed time again.
                Output($"Execution time for '{key}': {stopwatch.Elapsed.TotalSeconds} s / {stopwatch.Elapsed.TotalMilliseconds} ms");
            }
        }
    }
}
