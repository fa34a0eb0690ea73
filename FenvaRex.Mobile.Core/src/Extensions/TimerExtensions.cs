/*
 * Provides a timer restart helper and SampleAction, a one-shot delayed runner built on an
 * ITimerWrapper with AutoReset turned off. The first Sample call starts the timer and creates the
 * pending task. Later calls only swap in the newest action and, in debounce mode, restart the
 * countdown, while throttle mode lets the first countdown run on. When the timer fires, the latest
 * action runs, Task completes with true, and the instance disposes itself, after which Sample does
 * nothing.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Adapter.Factories.Interfaces;
using SOLRIRO.Shared.Abstractions.Timers;

namespace FenvaRex.Mobile.Core.Extensions;

public static class TimerExtensions
{
    /// <summary>
    /// Stopping before starting resets the countdown, so the full interval runs again from now.
    /// </summary>
    public static void Restart(this System.Timers.Timer timer)
    {
        timer.Stop();
        timer.Start();
    }
}

public class SampleAction : IDisposable
{
    private readonly bool _isThrottling;
    private ITimerWrapper _timer;
    private Action _action;
    private readonly object _disposeLock = new();
    private TaskCompletionSource<bool> _taskCompletionSource;

    private SampleAction(ITimerWrapperFactory timerWrapperFactory,
        int throttlingDelayMs,
        bool isThrottling)
    {
        _isThrottling = isThrottling;
        _timer = timerWrapperFactory.Create(throttlingDelayMs);
        _timer.AutoReset = false;
        _timer.Elapsed += TimerOnElapsed;
    }

    /// <summary>
    /// Null before the first Sample and again after disposal, which includes right after the timer
    /// fires, so callers should capture it while the action is still pending.
    /// </summary>
    public Task Task => _taskCompletionSource?.Task;
    
    public void Sample(Action action)
    {
        lock (_disposeLock)
        {
            if (_timer is null)
            {
                return;
            }

            // A null action marks the idle state, so the first call opens a new pending task and
            // starts counting. Later calls leave the timer running when throttling, or restart it
            // so the action fires a full delay after the last call.
            if (_action == null)
            {
                _taskCompletionSource = new TaskCompletionSource<bool>();
                _timer.Start();
            }
            else if (!_isThrottling)
            {
                _timer.Stop();
                _timer.Start();
            }

            _action = action;
        }
    }

    public void Dispose()
    {
        lock (_disposeLock)
        {
            if (_timer is not null)
            {
                _timer.Stop();
                _timer.Elapsed -= TimerOnElapsed;
                _timer.Dispose();
            }

            _timer = null;
            _taskCompletionSource = null;
            _action = null;
        }
    }

    /// <summary>
    /// Runs whichever action was stored last, completes the task, then disposes, so an instance
    /// fires once and cannot be reused.
    /// </summary>
    private void TimerOnElapsed(object sender, System.Timers.ElapsedEventArgs e)
    {
        _action?.Invoke();
        _taskCompletionSource?.TrySetResult(true);
        Dispose();
    }

    /// <summary>
    /// Samples the action straight away, so the returned instance is already counting down and Task
    /// is set. With the defaults it debounces, firing 200 ms after the last Sample call.
    /// </summary>
    public static SampleAction GetSampleAction(ITimerWrapperFactory timerWrapperFactory, Action action, int throttlingDelayMs = 200, bool isThrottling = false)
    {
        var sampleAction = new SampleAction(timerWrapperFactory, throttlingDelayMs, isThrottling);

        sampleAction.Sample(action);
        return sampleAction;
    }
}
