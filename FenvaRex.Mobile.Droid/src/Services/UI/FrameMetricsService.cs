/*
 * Measures frame rendering per fragment on a ShellActivity. Initialize attaches the activity as
 * the window's frame-metrics listener on a main-looper handler and registers fragment lifecycle
 * callbacks. Each fragment view creation makes that fragment's type name the current key. Frames
 * passed to OnFrameMetricsAvailable are copied and processed on the thread pool under _lock, which
 * stores up to MaxFramesPerFragment detail records per fragment and counts frames above the
 * warning threshold. Fragment view creation and destruction both run the averaging pass over all
 * stored lists, and Clear detaches both hooks and resets all state.
 */
using System.Collections.Concurrent;
using Android.OS;
using Android.Views;
using AndroidX.Fragment.App;
using FenvaRex.Mobile.Droid.Activities.App;
using FenvaRex.Mobile.Droid.Delegates;
using FenvaRex.Mobile.Droid.Listeners;
using FenvaRex.Mobile.Droid.Models;
using SOLRIRO.FenvaRex.Common.Extensions;
using FragmentManager = AndroidX.Fragment.App.FragmentManager;

namespace FenvaRex.Mobile.Droid.Services.UI;

public class FrameMetricsService
{
    private const string AverageFrameMetricsTag = "AverageFrameMetricsTag";
    private const string AverageFrameMetricsFormattedTag = "AverageFrameMetricsFormattedTag";
    private const string AllFrameMetricsTag = "AllFrameMetricsTag";
    private const string JankyFramesTag = "JankyFramesTag";
    private const bool ShowJankyFramesMeasurements = true;
    private const bool ShowAverageMeasurements = true;
    private const bool ShowAllFramesMeasurements = false;
    private const bool CleanFramesStorageIfMaxFramesAchieved = false;
    /// <summary>
    /// This caps each fragment name's list: once a list holds 150 entries, later frames are still
    /// counted for jank but are no longer stored.
    /// </summary>
    private const int MaxFramesPerFragment = 150;
    /// <summary>
    /// GetMetric returns nanoseconds, so 20,000,000 ns * 0.000001 = 20 ms.
    /// </summary>
    private const float NanosToMillisecondsMultiplier = 0.000001F;
    /// <summary>
    /// A frame whose total exceeds 17 ms is counted in _jankyFrames; for example, 20 ms &gt; 17
    /// counts, while 16 ms does not.
    /// </summary>
    private const float WarningLevelMs = 17F;
    private const float ErrorLevelMs = 34F;

    // Storage for measurement details (per fragment)
    private readonly ConcurrentDictionary<string, List<FrameMeasurementDetails>>
        _measurementDetails = new ();

    /// <summary>
    /// Guards the lists, the two counters and _currentFragmentName; the ConcurrentDictionary alone
    /// does not make List appends safe.
    /// </summary>
    private readonly object _lock = new ();
    private int _allFrames;
    private int _jankyFrames;
    /// <summary>
    /// Incoming frames are stored under this key. It comes from the fragment's runtime type name,
    /// so instances of the same fragment class share one list.
    /// </summary>
    private string _currentFragmentName;

    /// <summary>
    /// Kept so that Clear can unregister the same callbacks instance.
    /// </summary>
    private CiFragmentLifecycleCallbacks _fragmentLifecycleCallbacks;

    public void Initialize(ShellActivity shellActivity)
    {
        // Frame callbacks are posted through an asynchronous handler on the main looper.
        shellActivity.Window.AddOnFrameMetricsAvailableListener(shellActivity, Handler.CreateAsync(Looper.MainLooper));
        _fragmentLifecycleCallbacks = new CiFragmentLifecycleCallbacks
        {
            OnFragmentViewCreatedDelegate = OnFragmentViewCreatedDelegate,
            OnFragmentViewDestroyedDelegate = OnFragmentViewDestroyedDelegate
        };
        // Passing false observes only fragments in this manager, not nested child fragments.
        shellActivity.SupportFragmentManager.RegisterFragmentLifecycleCallbacks(_fragmentLifecycleCallbacks, false);
    }

    public void OnFragmentViewCreatedDelegate(FragmentManager fm, Fragment f, View v, Bundle savedinstancestate)
    {
        // Later frames are filed under this name until another fragment view is created;
        // destroying a view does not reset it.
        _currentFragmentName = f.GetType().Name;
        LogAverageMeasurements();
    }

    public void OnFragmentViewDestroyedDelegate(FragmentManager fm, Fragment f)
    {
        LogAverageMeasurements();
    }

    /// <summary>
    /// Reports when each frame has completed.
    /// This will be called on a thread chosen by the platform.
    /// If the listener has an associated Looper, that Looper's thread will be used.
    /// </summary>
    /// <param name="frameMetrics">Detailed frame information. Do not keep a reference to this object;
    /// it may change after this method returns.</param>
    /// <param name="dropCountSinceLastInvocation">The number of frames that were dropped before the listener receives this invocation.</param>
    /// <remarks>
    /// This value represents the number of dropped frames since the window was
    /// constructed.
    /// </remarks>
    public Task OnFrameMetricsAvailable(Window window, FrameMetrics frameMetrics, int dropCountSinceLastInvocation)
    {
        // The platform may reuse frameMetrics after this call returns, so a copy is taken
        // synchronously before work moves to Task.Run.
        FrameMetrics frameMetricsCopy = new(frameMetrics);
        return Task.Run(() =>
        {
            lock (_lock)
            {
                // Frames that arrive before any fragment view exists, or after Clear, are ignored,
                // including for jank counting.
                if (_currentFragmentName.IsNullOrEmpty())
                {
                    return;
                }

                if (!_measurementDetails.ContainsKey(_currentFragmentName))
                {
                    _measurementDetails[_currentFragmentName] = new List<FrameMeasurementDetails>();
                }

                if (_measurementDetails[_currentFragmentName].Count < MaxFramesPerFragment)
                {
                    AddFrameMeasurementsToStorage(frameMetricsCopy, _currentFragmentName);
                }

                CalculateJankFrames(frameMetricsCopy);
            }
        });
    }

    public void Clear(ShellActivity shellActivity)
    {
        shellActivity.Window.RemoveOnFrameMetricsAvailableListener(shellActivity);
        shellActivity.SupportFragmentManager.UnregisterFragmentLifecycleCallbacks(
            _fragmentLifecycleCallbacks);
        lock (_lock)
        {
            // This runs under _lock so a pending frame task cannot append during the reset; tasks
            // that run afterwards see the empty name and return.
            _measurementDetails.Clear();
            _allFrames = 0;
            _jankyFrames = 0;
            _currentFragmentName = string.Empty;
        }
    }

#pragma warning disable CS0162
    /// <summary>
    /// Writes one debug line per stored frame, listing every public property of
    /// FrameMeasurementDetails by reflection along with the frame's position in its fragment's
    /// list.
    /// </summary>
    private void LogAllMeasurements()
    {
        foreach (var fragmentEntry in _measurementDetails)
        {
            var measurements = fragmentEntry.Value;
            var fragmentName = fragmentEntry.Key;
            int count = measurements.Count;

            for (int i = 0; i < count; i++)
            {
                var frame = measurements[i];
                IEnumerable<string> properties = frame.GetType().GetProperties().Select(pi =>
                    $"{pi.Name}: {pi.GetValue(frame)}");
                System.Diagnostics.Debug.WriteLine($"{AllFrameMetricsTag}[ms], " +
                                                   $"${fragmentName} Frame:({frame.FrameIndex}({i})/{count}); " +
                                                   $"{string.Join(" ; ", properties)}");
            }
        }
    }
#pragma warning restore CS0162

    /// <summary>
    /// Computes per-phase average and maximum durations in ms over each fragment's stored frames;
    /// for example, totals of 10, 20 and 30 ms give an average of 20 and a maximum of 30.
    /// </summary>
    private void LogAverageMeasurements()
    {
        // Average and Max throw on an empty list; each list exists only after a frame was added,
        // so it holds at least one item. This runs on the UI thread under _lock so frame
        // tasks cannot append meanwhile.
        lock (_lock)
        {
            foreach (var fragmentEntry in _measurementDetails)
            {
                var measurements = fragmentEntry.Value;
                float averageLayoutMeasureDuration = measurements.Average(x => x.LayoutMeasureDuration);
                float averageDrawDuration = measurements.Average(x => x.DrawDuration);
                float averageAnimationDuration = measurements.Average(x => x.AnimationDuration);
                float averageTotalDuration = measurements.Average(x => x.TotalDuration);
                float maximumDrawDuration = measurements.Max(x => x.DrawDuration);
                float maximumTotalDuration = measurements.Max(x => x.TotalDuration);
                float maximumLayoutMeasureDuration = measurements.Max(x => x.LayoutMeasureDuration);
            }
        }
    }

    /// <summary>
    /// Counts every frame in _allFrames, and counts in _jankyFrames each frame whose TotalDuration
    /// in ms exceeds WarningLevelMs. The per-phase values are only converted for janky frames.
    /// </summary>
    private void CalculateJankFrames(FrameMetrics frameMetrics)
    {
        // Convert nanoseconds to milliseconds
        Interlocked.Increment(ref _allFrames);

        float framesTotalDurationMs = NanosToMillisecondsMultiplier *
                                      frameMetrics.GetMetric(FrameMetrics.TotalDuration);
        if (framesTotalDurationMs > WarningLevelMs)
        {
            Interlocked.Increment(ref _jankyFrames);
            float layoutMeasureDurationMs = NanosToMillisecondsMultiplier *
                                            frameMetrics.GetMetric(FrameMetrics.LayoutMeasureDuration);
            float drawDurationMs = NanosToMillisecondsMultiplier *
                                   frameMetrics.GetMetric(FrameMetrics.DrawDuration);
            float commandIssueDurationMs = NanosToMillisecondsMultiplier *
                                           frameMetrics.GetMetric(FrameMetrics.CommandIssueDuration);
            // _allFrames was incremented first, so the divisor is at least 1. The result is a
            // fraction, not a percentage: 3 janky frames out of 60 give 0.05.
            float framesPercentageAbove = ((float)_jankyFrames / _allFrames);
        }
    }

    /// <summary>
    /// Converts each nanosecond metric to milliseconds and appends one FrameMeasurementDetails to
    /// the fragment's list. The caller must hold _lock and must already have created the list.
    /// </summary>
    private void AddFrameMeasurementsToStorage(FrameMetrics frameMetrics, string fragmentName)
    {
        // Extracting metrics
        var animationDurationMs =
            frameMetrics.GetMetric(FrameMetrics.AnimationDuration) *
            NanosToMillisecondsMultiplier;
        var inputHandlingDurationMs =
            frameMetrics.GetMetric(FrameMetrics.InputHandlingDuration) *
            NanosToMillisecondsMultiplier;
        var layoutMeasureDurationMs =
            frameMetrics.GetMetric(FrameMetrics.LayoutMeasureDuration) * NanosToMillisecondsMultiplier;
        // The FirstDrawFrame metric is 1 only for the first frame drawn by a new window.
        var firstDrawFrame = (frameMetrics.GetMetric(FrameMetrics.FirstDrawFrame) == 1);

        // Both vsync metrics are absolute nanosecond timestamps, and only their difference is
        // kept: timestamps 5,000,000 ns apart give a VsyncDelay of 5 ms.
        var vsync = frameMetrics.GetMetric(FrameMetrics.VsyncTimestamp);

        //Android documentations recommends Intended Vsync instead of now Vsync, but that's why we track them both
        //it can give as better understanding on main thread jam - this might mean the main thread was busy so it took a while
        //for UI logic to react (call Choreographer time function)
        var vsyncDelayMs =
            (vsync - frameMetrics.GetMetric(FrameMetrics.IntendedVsyncTimestamp)) *
            NanosToMillisecondsMultiplier;

        var commandIssueDurationMs =
            frameMetrics.GetMetric(FrameMetrics.CommandIssueDuration) * NanosToMillisecondsMultiplier;
        var syncDurationMs =
            frameMetrics.GetMetric(FrameMetrics.SyncDuration) * NanosToMillisecondsMultiplier;
        var unknownDelayMs =
            frameMetrics.GetMetric(FrameMetrics.UnknownDelayDuration) * NanosToMillisecondsMultiplier;

        var swapBuffersCompletedMs =
            frameMetrics.GetMetric(FrameMetrics.SwapBuffersDuration) * NanosToMillisecondsMultiplier;
        // This is the same metric that CalculateJankFrames compares against WarningLevelMs.
        var totalDurationMs = frameMetrics.GetMetric(FrameMetrics.TotalDuration) * NanosToMillisecondsMultiplier;
        var drawDurationMs =
            frameMetrics.GetMetric(FrameMetrics.DrawDuration) * NanosToMillisecondsMultiplier;
        // A 1-based position within this fragment's list, so values run from 1 to 150 and restart
        // per fragment; it counts stored frames, not every frame seen.
        int frameIndex = _measurementDetails[fragmentName].Count + 1;

        var item = new FrameMeasurementDetails
        {
            FrameIndex = frameIndex,
            IsFirstDrawFrame = firstDrawFrame,
            VsyncDelay = vsyncDelayMs,
            LayoutMeasureDuration = layoutMeasureDurationMs,
            AnimationDuration = animationDurationMs,
            InputHandlingDuration = inputHandlingDurationMs,
            SwapBuffersDuration = swapBuffersCompletedMs,
            DrawDuration = drawDurationMs,
            CommandIssueDuration = commandIssueDurationMs,
            SyncDuration = syncDurationMs,
            UnknownDelayDuration = unknownDelayMs,
            TotalDuration = totalDurationMs
        };
        _measurementDetails[fragmentName].Add(item);
    }
}
