using System;
using System.Reactive.Disposables;
using FenvaRex.Domain.Adapter.Factories.Interfaces;
using SOLRIRO.Shared.Abstractions.Timers;

namespace FenvaRex.Mobile.Core.Extensions
{
    public static class TimerWrapperFactoryExtensions
    {
        /// <summary>
        /// A timer at System.Timers.Timer's default interval, which the caller sets.
        /// </summary>
        public static ITimerWrapper Create(this ITimerWrapperFactory factory) => factory.Create(DefaultTimerIntervalMs);

        private const double DefaultTimerIntervalMs = 100;

        /// <summary>
        /// Runs the callback once after the delay; disposing the result cancels a pending run.
        /// </summary>
        public static IDisposable CreateAsNewAndStart(this ITimerWrapperFactory factory, Action callback, TimeSpan delay)
        {
            var timer = factory.Create(delay.TotalMilliseconds);
            timer.AutoReset = false;
            timer.Elapsed += (s, e) => callback();
            timer.Start();
            return Disposable.Create(timer.Dispose);
        }
    }
}
