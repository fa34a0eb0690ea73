/*
 * Measures round-trip time to a host with SimplePing. PingUrl tears down any earlier pinger,
 * creates a new one, records the start time, subscribes to its events, starts it and awaits a
 * result from the base class. Once started, the pinger sends a ping on the main thread. A response
 * sets the elapsed time as the result and a failure sets null, both through TrySetResult, so the
 * first of them to arrive wins and later ones are ignored.
 */
using System;
using System.Threading.Tasks;
using SOLRIRO.FenvaRex.Common;
using MvvmCross.Base;
using FenvaRex.Domain.Adapter.Factories.Interfaces;
using FenvaRex.Mobile.Core;
using FenvaRex.Mobile.Core.Services;
using FenvaRex.Domain.Adapter.Timers;
using FenvaRex.Mobile.Libs.Miscellaneous;
using Xamarin.SimplePing;

namespace FenvaRex.Mobile.iOS.Services
{
    [ManualIoCRegistration]
    public sealed class iOSPingService : PingService, IDisposable
    {
        private readonly IMvxMainThreadAsyncDispatcher _mainThreadAsyncDispatcher;
        private readonly IReactiveTimersFactory _reactiveTimersFactory;

        private SimplePing _pinger;
        private DateTime _startDateTime;
        private IDelayedAction _delayedAction;

        public iOSPingService(IMvxMainThreadAsyncDispatcher mainThreadAsyncDispatcher,
            IReactiveTimersFactory reactiveTimersFactory)
        {
            _mainThreadAsyncDispatcher = mainThreadAsyncDispatcher;
            _reactiveTimersFactory = reactiveTimersFactory;
        }

        public void Dispose() => ResetFields();

        /// <summary>
        /// The object from SetResultDelayed(timeout) spans the whole attempt and is disposed when
        /// the await finishes.
        /// </summary>
        async Task<TimeSpan?> PingUrl(string url, int timeout = 1000) 
        {
            using (SetResultDelayed(timeout))
            {
                // Runs before the new pinger is created, so at most one pinger is ever subscribed.
                ResetFields();

                _pinger = new SimplePing(url);
                _startDateTime = DateTime.Now;

                SubscribePingerEvents();
                _pinger.Start();
                return await WaitForResultAndGetTimeSpanInMilliseconds();
            }
        }

        /// <summary>
        /// Does nothing when there is no pinger, so Dispose and repeated resets are harmless.
        /// Events are detached first, so the stopped pinger no longer reaches these handlers.
        /// </summary>
        void ResetFields() 
        {
            if (_pinger == null)
                return;

            UnsubscribePingerEvents();
            _pinger.Stop();
            _pinger.Dispose();
            _pinger = null;
        }

        void UnsubscribePingerEvents()
        {
            _pinger.ResponseReceived -= OnPingResponseReceived;
            _pinger.Started -= OnPingStarted;
            _pinger.Failed -= OnPingFailed;
        }

        void SubscribePingerEvents() 
        {
            _pinger.ResponseReceived += OnPingResponseReceived;
            _pinger.Started += OnPingStarted;
            _pinger.Failed += OnPingFailed;
        }

        void OnPingResponseReceived(
            object sender, SimplePingResponseRecievedEventArgs e) 
        {
            // DateTime.Now is read when the queued lambda runs on the main thread, so the time
            // includes the dispatch delay. A start at 10.000 s and a run at 10.042 s give 42 ms.
            _mainThreadAsyncDispatcher.ExecuteOnMainThreadAsync(() =>
                SetResult(DateTime.Now - _startDateTime));
        }

        void OnPingStarted(object sender, SimplePingStartedEventArgs e)
        {
            // Uses ?. because a reset can set _pinger to null before this lambda runs.
            _mainThreadAsyncDispatcher.ExecuteOnMainThreadAsync(() => 
                _pinger?.SendPing());
        }

        void OnPingFailed(object sender, EventArgs e) 
        {
            _mainThreadAsyncDispatcher.ExecuteOnMainThreadAsync(() => SetResult(null));
        }

        void SetResult(TimeSpan? timeSpan)
        {
            // TrySetResult returns false without throwing if the task is already complete, so a
            // late response or failure has no effect.
            _taskCompletionSource.TrySetResult(timeSpan);
        }
    }
}
