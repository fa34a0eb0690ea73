/*
 * Watches the device log for concurrent copying garbage collection lines, turns each reported
 * pause into a timing entry tagged with the current page name, and writes the entries to the
 * insights file in batches. StartObserve runs the log reader on a background task until EndObserve
 * cancels the shared token source, and each matching line starts CreateEntries without waiting for
 * it. Entries collect in _completedEntries under a lock; once more than 20 are held, they are
 * copied and cleared together with a per-minute summary, and both lists are written outside the
 * lock.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Extensions.TaskExtensions;
using FenvaRex.Mobile.Core.Services.AppInsights;
using FenvaRex.Mobile.Core.Services.AppInsights.Interfaces;
using FenvaRex.Mobile.Core.Services.Device.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Common.Providers;
using Java.IO;
using System;
using System.Globalization;
using Java_Lang = Java.Lang;

namespace FenvaRex.Mobile.Droid.Services.AppInsights
{
    [SingleInstanceIoCRegistration(false)]
    public class DroidGarbageCollectionsInfoService : IGarbageCollectionsInfoService
    {
        private readonly INavigationInformationService _navigationInformationService;
        private readonly IFileInsightsService _fileInsightsService;
        private readonly string _deviceModel;
        private readonly string _devicePlatform;
        private readonly string _osVersion;
        /// <summary>
        /// Shared by the unawaited entry tasks; every read and write, including the summary
        /// grouping, happens inside a lock on this list.
        /// </summary>
        private readonly List<MethodEntry> _completedEntries = new List<MethodEntry>();
        /// <summary>
        /// Created anew by each StartObserve and cancelled by EndObserve; the reader loop checks it
        /// between log lines.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;

        public DroidGarbageCollectionsInfoService(INavigationInformationService navigationInformationService,
            IFileInsightsService fileInsightsService,
            IDeviceInfoService deviceInfoService)
        {
            _navigationInformationService = navigationInformationService;
            _fileInsightsService = fileInsightsService;
            // Device details are read once here and reused for every console line.
            _deviceModel = deviceInfoService.Model;
            _devicePlatform = deviceInfoService.Platform.ToString();
            _osVersion = deviceInfoService.OSVersion.ToString();
        }

        /// <summary>
        /// Changes as soon as start or end is called, not when the reader loop actually begins or
        /// stops.
        /// </summary>
        public bool IsDataCollecting { get; private set; }
        public bool ShouldWriteToConsole { get; set; }

        /// <summary>
        /// Reads the process log on a background thread and records each concurrent copying
        /// collection's pause in ms.
        /// </summary>
        public async Task StartObserve()
        {
            IsDataCollecting = true;
            _cancellationTokenSource = new CancellationTokenSource();
            await Task.Run(() =>
            {
                // Starts a child process that streams the system log to its standard output.
                var process = Java_Lang.Runtime.GetRuntime()
                    ?.Exec(@"logcat");

                // Wraps the child process output so it can be read one text line at a time.
                var br = new BufferedReader(new InputStreamReader(process?.InputStream));

                while (true)
                {
                    // ReadLine blocks until a log line arrives, so cancellation is noticed only on
                    // the next line.
                    var line = br.ReadLine();

                    // A null line means the log stream has ended, so the loop stops even without
                    // cancellation.
                    if (line == null)
                        break;

                    // EndObserve only requests cancellation; the loop stops at this check, not
                    // immediately.
                    if (_cancellationTokenSource.IsCancellationRequested)
                        break;

                    // Example: a line ending in " 12.345ms" is cut at its last space, trimmed and
                    // stripped of "ms", giving 12.345; invariant culture keeps '.' as the decimal
                    // point on any device locale, and a last token that does not parse is skipped.
                    if (line.Contains("concurrent copying GC freed")
                        && double.TryParse(line[line.LastIndexOf(" ", StringComparison.InvariantCulture)..].Trim().Replace("ms", string.Empty), NumberStyles.Float, CultureInfo.InvariantCulture, out var executedTime))
                    {
                        // Entries are created without awaiting so log reading is not held up by
                        // navigation or file writes.
                        CreateEntries(executedTime).FireAndForget();
                    }
                }

                // Reached after either end of stream or cancellation; closes the reader and ends
                // the log process.
                br.Close();
                process?.Destroy();
            }, _cancellationTokenSource.Token);
        }

        /// <summary>
        /// Returns at once; the reader loop only exits when the next log line arrives.
        /// </summary>
        public Task EndObserve()
        {
            IsDataCollecting = false;
            _cancellationTokenSource?.Cancel();

            return Task.CompletedTask;
        }

        /// <summary>
        /// Builds the entry, stores it, optionally prints it, then checks whether a batch is ready
        /// to write.
        /// </summary>
        private async Task CreateEntries(double duration)
        {
            var methodEntry = await CreateEntry(duration);

            // No entry is stored when no current page name is available.
            if (methodEntry == null)
                return;

            lock (_completedEntries)
            {
                _completedEntries.Add(methodEntry);
            }

            if (ShouldWriteToConsole)
            {
                WriteEntryToConsole(methodEntry);
            }

            // Runs for every new entry, but writes nothing until the count passes 20.
            await TryWriteEntriesIntoFile();
        }

        private async Task<MethodEntry> CreateEntry(double duration)
        {
            var lastMethodName = await _navigationInformationService.GetCurrentPageName();

            // Collections while no page name is known are dropped.
            if (string.IsNullOrEmpty(lastMethodName))
                return null;

            // The timestamp is when the log line was handled, not when the collection began.
            var finishTimeUtc = DateTimeProvider.UtcNow;

            var methodEntry = new MethodEntry
            {
                EntryId = $"{GetHashCode().ToString()}",
                MethodName = $"GarbageCollections:{lastMethodName}",
                StartedTime = finishTimeUtc,
                Duration = duration
            };
            return methodEntry;
        }

        private async Task TryWriteEntriesIntoFile()
        {
            // Entries are flushed in batches once more than 20 collect, together with a summary,
            // and then cleared.
            List<MethodEntry> entries = null;
            List<MethodEntry> gcSummaryEntries = null;
            lock (_completedEntries)
            {
                // Example: adding the 21st stored entry triggers a flush.
                if (_completedEntries.Count > 20)
                {
                    // The summary reads the same list, so it must be built before Clear.
                    gcSummaryEntries = GetGCSummaryEntries();
                    entries = _completedEntries.ToList();
                    _completedEntries.Clear();
                }
            }

            if (entries != null)
            {
                // Writes happen after the lock is released so new entries can still be added
                // meanwhile.
                await _fileInsightsService.WriteToFile(entries);
                await _fileInsightsService.WriteToFile(gcSummaryEntries);
            }
        }

        private List<MethodEntry> GetGCSummaryEntries()
        {
            var executionTimePerMinute = GetGCExecutionTimePerMinute();
            var finishTimeUtc = DateTimeProvider.UtcNow;

            var result = new List<MethodEntry>
            {
                new MethodEntry
                {
                    MethodName = $"Garbage collection total time per minute of application usage, ms",
                    StartedTime = finishTimeUtc,
                    Duration = executionTimePerMinute
                }

            };

            return result;
        }
        private double GetGCExecutionTimePerMinute()
        {
            // Entries are grouped by short time text, so one minute of different hours or days
            // share a group.
            var groupedByMinuteEntries = _completedEntries.GroupBy(x => x.StartedTime.ToString("t"));

            double executionTimePerMinute = 0;

            // Group totals are summed and averaged over the groups, giving the mean total per minute.
            foreach (var group in groupedByMinuteEntries)
            {
                executionTimePerMinute += group.Aggregate(0.0, (current, methodEntry) => current + methodEntry.Duration);
            }
            // Example: 5 ms and 7 ms at one minute plus 3 ms at another give totals 12 and 3, so
            // (12 + 3) / 2 = 7.5 ms; with more than 20 entries there is always at least one group.
            return executionTimePerMinute / groupedByMinuteEntries.Count();

        }
        private void WriteEntryToConsole(MethodEntry entry)
        {
            var sb = new Java_Lang.StringBuilder();

            // Fields are joined by "::", starting with the time to the millisecond.
            sb.Append($"{entry.StartedTime:HH:mm:ss.fff}::");
            sb.Append($"{entry.MethodName}::");
            sb.Append($"Execution:{entry.Duration}ms::");
            sb.Append($"Finished on main thread:{entry.IsFinishedOnMainThread}::");
            sb.Append($"{_deviceModel}::");
            sb.Append($"{_devicePlatform}::");
            sb.Append($"{_osVersion}");

            Console.WriteLine(sb.ToString());
        }
    }
}
