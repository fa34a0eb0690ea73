/*
 * Wraps System.Timers.Timer behind ITimerWrapper so callers can depend on the interface. Events
 * are forwarded through add and remove accessors, so handlers attach directly to the inner timer.
 * Interval is in milliseconds. Elapsed runs on a thread-pool thread unless the timer is given a
 * synchronizing object.
 */
using System;
using System.Timers;
using Timer = System.Timers.Timer;
using SOLRIRO.Shared.Abstractions.Timers;

namespace FenvaRex.Domain.Adapter.Timers
{
    public class TimerWrapper : ITimerWrapper
    {
        private readonly Timer _timer;

        public TimerWrapper(double interval)
        {
            _timer = new Timer(interval);
        }

        public event ElapsedEventHandler Elapsed
        {
            add => _timer.Elapsed += value;
            remove => _timer.Elapsed -= value;
        }

        public event EventHandler Disposed
        {
            add => _timer.Disposed += value;
            remove => _timer.Disposed -= value;
        }

        public bool AutoReset
        {
            get => _timer.AutoReset;
            set => _timer.AutoReset = value;
        }

        public bool Enabled
        {
            get => _timer.Enabled;
            set => _timer.Enabled = value;
        }

        public double Interval
        {
            get => _timer.Interval;
            set => _timer.Interval = value;
        }

        public void Start()
        {
            _timer.Start();
        }

        public void Stop()
        {
            _timer.Stop();
        }

        /// <summary>
        /// Stopping before starting makes the countdown begin again from the full interval.
        /// </summary>
        public void Restart()
        {
            Stop();
            Start();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// When disposing is false nothing is released; no finalizer is declared here, so that path
        /// is reached only through a subclass.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposing) return;
            _timer.Dispose();
        }
    }
}
