/*
 * Tracks the time since the last reported activity and, while started, reports it on every timer
 * tick. Callers mark activity through IActivityIndicator, which resets a shared UTC timestamp. The
 * timer is created with interval 1000 and raises InactiveTimeElapsed with the current InactiveFor
 * on each elapse. StartWatching must be called before any event fires, and StopWatching halts the
 * ticks without resetting the timestamp.
 */
using SOLRIRO.Shared.Abstractions.Timers;
using System;
using System.Runtime.CompilerServices;
using System.Timers;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Domain.Adapter.Factories.Interfaces;
using FenvaRex.Domain.Adapter.Timers;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Services
{
    [SingleInstanceIoCRegistration(false)]
    public class ActivityWatcher : IActivityWatcher, IActivityIndicator
    {
        private const int ActivityWatcherTimerInterval = 1000;
        private readonly ITimerWrapper _timer;
        private DateTime _lastActivity;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ActivityWatcher(ITimerWrapperFactory timerWrapperFactory)
        {
            // Seeded here so that InactiveFor is measured from construction until the first
            // activity or start.
            _lastActivity = DateTime.UtcNow;
            _timer = timerWrapperFactory.Create(ActivityWatcherTimerInterval);
            // Set so the timer keeps elapsing each interval instead of only once.
            _timer.AutoReset = true;
            _timer.Elapsed += TimerOnElapsed;
        }

        #region IActivityIndicator members

        [MethodImpl(MethodImplOptions.NoInlining)]
        void IActivityIndicator.IndicateActivity()
        {
            _lastActivity = DateTime.UtcNow;
        }

        #endregion

        #region IActivityWatcher members

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void StartWatching()
        {
            // Watching starts with a fresh idle period.
            _lastActivity = DateTime.UtcNow;
            _timer.Start();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void StopWatching()
        {
            _timer.Stop();
        }

        #endregion

        #region Implementation

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TimerOnElapsed(object sender, ElapsedEventArgs e)
        {
            // With no subscribers nothing is raised; each subscriber gets the idle span read at
            // this moment.
            InactiveTimeElapsed?.Invoke(this, InactiveFor);
        }

        #endregion

        #region IActivityWatcher members

        public event EventHandler<TimeSpan> InactiveTimeElapsed;

        public TimeSpan InactiveFor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => DateTime.UtcNow - _lastActivity;
        }
        #endregion
    }
}
