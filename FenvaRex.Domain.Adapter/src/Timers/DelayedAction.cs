/*
 * Runs an action once after a delay. Each Run drops any pending countdown and starts a new one, so
 * the action fires one interval after the last Run. Cancel drops the pending countdown.
 */
using System;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using FenvaRex.Domain.Adapter.Timers.Interfaces;

namespace FenvaRex.Domain.Adapter.Timers
{
    public class DelayedAction : IDelayedAction
    {
        private readonly IScheduler _scheduler;
        private readonly TimeSpan _interval;
        private readonly Action _action;
        private IDisposable _actionSubscription;

        public DelayedAction(TimeSpan interval, Action action, IScheduler scheduler = null)
        {
            // With no scheduler given, the default timer scheduler from SchedulerProvider is used.
            _scheduler = scheduler ?? new SchedulerProvider().DefaultTimer;
            _interval = interval;
            _action = action;
        }

        public void Run()
        {
            // Disposing the previous timer restarts the countdown. With a 1 s interval, Run at 0
            // ms and again at 300 ms fires the action once, at about 1.3 s.
            _actionSubscription?
                .Dispose();

            _actionSubscription = Observable
                .Timer(_interval, _scheduler)
                .Subscribe(OnTimerElapsed);
        }

        public void Cancel()
        {
            // The field is not cleared, so a later Run disposes it again before replacing it.
            _actionSubscription?
                .Dispose();
        }

        private void OnTimerElapsed(long tick)
        {
            // A null action is allowed; the timer then fires with no effect.
            _action?
                .Invoke();
        }
    }
}
