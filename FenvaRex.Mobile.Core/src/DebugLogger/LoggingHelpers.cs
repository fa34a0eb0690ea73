/*
 * Formats a one-line memory snapshot for debug logs.
 */
using System;
using System.Diagnostics;
using System.Globalization;

namespace DebugLogger
{
    public static class LoggingHelpers
    {
        /// <summary>
        /// Managed heap and process working set, in megabytes, e.g. "GC: 41.2 MB, WorkingSet: 180.0 MB".
        /// </summary>
        public static string GetMemoryInfo()
        {
            const double megabyte = 1024d * 1024d;
            // Passing false skips forcing a collection, so the figure includes garbage not yet
            // collected.
            var managed = GC.GetTotalMemory(false) / megabyte;
            double workingSet;
            try
            {
                using var process = Process.GetCurrentProcess();
                workingSet = process.WorkingSet64 / megabyte;
            }
            catch (Exception)
            {
                // If process data can't be read, the working set shows as 0.0 and the call still
                // returns.
                workingSet = 0;
            }

            return string.Format(CultureInfo.InvariantCulture, "GC: {0:0.0} MB, WorkingSet: {1:0.0} MB", managed, workingSet);
        }
    }
}
