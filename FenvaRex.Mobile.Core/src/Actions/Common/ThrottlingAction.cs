/*
 * Debounces actions by key. Each Throttle call queues the action and restarts a single 100 ms
 * one-shot timer, so the queue is drained only after no call has arrived for 100 ms. When the
 * timer fires, the handler drops it under the lock and runs the queued actions in order, skipping
 * any action whose key is queued again later, so only the last action for each key runs. A
 * Throttle call that arrives during the drain starts a fresh timer. GenerateStandardKey builds
 * keys from a sender and a parameter.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Timers;
using FenvaRex.Domain.Adapter.Factories.Interfaces;
using SOLRIRO.Shared.Abstractions.Timers;
using FenvaRex.Mobile.Core.Actions.Common.Interfaces;
using NLog;
using LogLevel = NLog.LogLevel;

namespace FenvaRex.Mobile.Core.Actions.Common
{
    public class ThrottlingAction : IThrottlingAction
    {
        private const int DefaultAwaitDelayMs = 100;

        /// <summary>
        /// Holds key and action pairs in arrival order; the queue is concurrent so Throttle can
        /// enqueue while the handler dequeues.
        /// </summary>
        private readonly ConcurrentQueue<KeyValuePair<string, Action>> _queue;
        private readonly ITimerWrapperFactory _timerWrapperFactory;
     

        private ITimerWrapper _timer;
        /// <summary>
        /// Guards _timer, which the caller's thread and the timer's thread both read and replace.
        /// </summary>
        private readonly object _timerLock = new object();

        private static Logger AnotarLogger = NLog.LogManager.GetLogger("AnotarLogger");

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ThrottlingAction(
            ITimerWrapperFactory timerWrapperFactory)
        {
            _timerWrapperFactory = timerWrapperFactory;
            _queue = new ConcurrentQueue<KeyValuePair<string, Action>>();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Throttle(string key, Action action)
        {
            _queue.Enqueue(new KeyValuePair<string, Action>(key, action));
            AnotarLogger.Log(NLog.LogLevel.Fatal, "ThrottlingAction.Throttle");
            RestartTheTimer();
        }

        /// <summary>
        /// Example: a null sender with parameter 5 gives "::5"; a non-null sender adds its full
        /// type name and hash code, so two instances of one type get different keys unless their
        /// hash codes match.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GenerateStandardKey(object sender, object parameter) =>
            $"{sender?.GetType().FullName}:{sender?.GetHashCode()}:{parameter}";

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void Dispose(bool disposing)
        {
            // Queued actions that have not yet run are discarded.
            _queue.Clear();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateNewTimer()
        {
            AnotarLogger.Log(NLog.LogLevel.Fatal, "ThrottlingAction.CreateNewTimer");
            // The timer fires once; the next Throttle after it starts a new one.
            _timer = _timerWrapperFactory.Create(DefaultAwaitDelayMs);
            _timer.AutoReset = false;
            _timer.Elapsed += TimerOnElapsed;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TimerOnElapsed(object sender, ElapsedEventArgs e)
        {
            AnotarLogger.Log(NLog.LogLevel.Fatal, "ThrottlingAction.TimerOnElapsed");
            lock (_timerLock)
            {
                // Clearing _timer under the lock makes the next Throttle call create a new timer
                // instead of restarting this one.
                _timer.Elapsed -= TimerOnElapsed;
                _timer = null;
            }

            while (_queue.Count > 0)
            {
                _queue.TryDequeue(out KeyValuePair<string, Action> pair);
                string key = pair.Key;
                Action action = pair.Value;

                AnotarLogger.Log(NLog.LogLevel.Fatal, "ThrottlingAction._queue is not empty, key = " + key + ", TryDequeue result = " + true);

                // Example: with the queue a→x, a→y, b→z, x is skipped because key a is still
                // queued, then y and z run.
                if (_queue.Any(kvp => kvp.Key.Equals(key)))
                {
                    AnotarLogger.Log(NLog.LogLevel.Fatal, "kvp.Key.Equals(key), need to execute next iteration");
                    continue;
                }

                AnotarLogger.Log(NLog.LogLevel.Fatal, "invoking action with key = " + key);

                // Actions run inside the Elapsed handler; an exception here ends the drain and
                // leaves the remaining actions queued.
                action.Invoke();

                AnotarLogger.Log(NLog.LogLevel.Fatal, "action with key = " + key + " invoked");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RestartTheTimer()
        {
            lock (_timerLock)
            {
                if (_timer != null)
                {
                    AnotarLogger.Log(NLog.LogLevel.Fatal, "ThrottlingAction: _timer != null");
                    _timer.Restart();
                }
                else
                {
                    AnotarLogger.Log(NLog.LogLevel.Fatal, "ThrottlingAction: _timer == null");
                    CreateNewTimer();
                    _timer.Start();
                }
            }
        }
    }
}
