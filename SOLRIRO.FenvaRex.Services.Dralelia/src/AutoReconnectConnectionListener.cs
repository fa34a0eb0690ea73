/*
 * Sits between the streaming client and an optional inner listener: each callback is forwarded to
 * that listener, and close, hang-up ends and selected failures also mark the connection lost and
 * schedule a reconnect. Scheduling creates a cancellation token source and a delayed continuation,
 * and while that source exists no second delay is created; OnEnd cancels it. When the delay
 * elapses, the continuation clears the source and calls Reconnect, which on the concrete wrapper
 * reconnects and replays the last subscriptions, then raises Reconnected if asked. A single-slot
 * semaphore guards the token source and the reconnecting and logged-out flags these paths share.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Humanizer;
using Dralelia.DotNetStandard.Client;
using NLog;
using SOLRIRO.FenvaRex.Services.Dralelia.Interfaces;

namespace SOLRIRO.FenvaRex.Services.Dralelia
{
    public class AutoReconnectConnectionListener : IConnectionListener
    {
        private const int MaxReconnectionTriesBeforeBackingOff = 3;
        private readonly TimeSpan _reconnectionBackOffTime;
        private readonly TimeSpan _retryReconnectDelay;
        /// <summary>
        /// Capacity one, so it acts as a mutex across the async callbacks, the timer continuation
        /// and Reconnect.
        /// </summary>
        private readonly SemaphoreSlim _semaphore;
        private readonly ILSClientWrapper _lsClientWrapper;
        private readonly IConnectionListener _connectionListener;
        /// <summary>
        /// Non-null while a delayed reconnect is pending; StartReconnectionDelayTimer returns early
        /// in that case, so a burst of close and failure callbacks does not stack up a second
        /// delay.
        /// </summary>
        private CancellationTokenSource _reconnectTokenSource;
        /// <summary>
        /// Set for the duration of Reconnect so overlapping reconnects return at once; the
        /// continuation's catch resets it if Reconnect throws.
        /// </summary>
        private bool _reconnecting;
        private bool _connectionClosed;
        private int _failedReconnectionsInARow;
        /// <summary>
        /// Once set to true, new reconnect schedules and Reconnect itself return without doing
        /// anything.
        /// </summary>
        private bool _isLoggedOut;
        private static Logger AnotarLogger = LogManager.GetCurrentClassLogger();

        public AutoReconnectConnectionListener(ILSClientWrapper lsClientWrapper)
        {
            _reconnectionBackOffTime = TimeSpan.FromMinutes(5);
            _retryReconnectDelay = TimeSpan.FromSeconds(30);
            _semaphore = new SemaphoreSlim(1, 1);
            _lsClientWrapper = lsClientWrapper;
            // With no inner listener, the null-conditional calls skip every forwarded callback and
            // only the reconnect handling runs.
            _connectionListener = null;
        }

        public AutoReconnectConnectionListener(
            ILSClientWrapper lsClientWrapper,
            IConnectionListener connectionListener){
            _reconnectionBackOffTime = TimeSpan.FromMinutes(5);
            _retryReconnectDelay = TimeSpan.FromSeconds(30);
            _semaphore = new SemaphoreSlim(1, 1);
            _lsClientWrapper = lsClientWrapper;
            _connectionListener = connectionListener;
        }

        /// <summary>
        /// A listener that opens the wrapper's connection itself (IsConnected), with the given
        /// connection details or, where they name no server, the wrapper's own.
        /// </summary>
        public AutoReconnectConnectionListener(ILSClientWrapper lsClientWrapper, ConnectionInfo connectionInfo)
            : this(lsClientWrapper)
        {
            _connectionInfo = connectionInfo;
        }

        /// <summary>
        /// Null when built by the first two constructors; IsConnected then uses the wrapper
        /// client's own connection info.
        /// </summary>
        private readonly ConnectionInfo _connectionInfo;

        /// <summary>
        /// Opens the connection with this listener and tells whether a session was started.
        /// </summary>
        public async Task<bool> IsConnected()
        {
            // Example: a ConnectionInfo whose PushServerUrl is null or empty is ignored in favour
            // of the client's current settings; one with a URL is used as given.
            var connectionInfo = string.IsNullOrEmpty(_connectionInfo?.PushServerUrl) ? _lsClientWrapper.LsClient.ConnectionInfo : _connectionInfo;
            // Passes this instance as the listener, so the new connection's callbacks land here
            // and drive the reconnect logic.
            await _lsClientWrapper.OpenConnection(connectionInfo, this);
            // The host is set once the server starts a session.
            return connectionInfo.ServerHostName != null;
        }

        public event EventHandler Connected;
        public event EventHandler Reconnected;
        public event EventHandler ReconnectionStarted;
        public event EventHandler ConnectionLost;

        public bool IsLoggedOut
        {
            set { _isLoggedOut = value; }
        }

        public void OnConnectionEstablished()
        {
            // A fresh connection clears the lost state and the failure counter that
            // StartReconnectionDelayTimer uses to choose its delay.
            _connectionClosed = false;
            _failedReconnectionsInARow = 0;
            _connectionListener?.OnConnectionEstablished();
        }

        public void OnSessionStarted(bool isPolling)
        {
            _connectionListener?.OnSessionStarted(isPolling);
        }

        public void OnNewBytes(long bytes)
        {
            _connectionListener?.OnNewBytes(bytes);
        }

        public void OnDataError(PushServerException e)
        {
            _connectionListener?.OnDataError(e);
        }

        public void OnActivityWarning(bool warningOn)
        {
            _connectionListener?.OnActivityWarning(warningOn);
        }

        public async void OnClose()
        {
            try
            {
                await _semaphore.WaitAsync();
                // All hangs up will call this method, including proactive client or server hang ups.
                ConnectionLost?.Invoke(this, new EventArgs());
                _connectionClosed = true;
                _failedReconnectionsInARow = 0;
                // Passes false, so the later Reconnect does not raise Reconnected for a reconnect
                // begun from a close.
                StartReconnectionDelayTimer(false);
                // Time to invoke the connection listeners
                _connectionListener?.OnClose();
            }
            finally
            {
                _semaphore.Release();
            }
        }

        public async void OnEnd(int cause)
        {
            try
            {
                await _semaphore.WaitAsync();
                // The Bandwith variable is managed from the client object, let's delegate
                // into the connectionListeners to do the rest
                // Let's take the control of the reconnection itself
                _connectionListener?.OnEnd(cause);
                // Cancels any pending delayed reconnect before deciding on a new one, so an end
                // without the hang-up flag leaves nothing scheduled.
                DisposeCancellationToken();
                // The test is made by CauseOperation.HangupFlag; only when it returns true is the
                // connection treated as lost and a reconnect scheduled with notification.
                if (CauseOperation.HangupFlag(cause))
                {
                    // Let's call our closed / lost connection event only in two scenarios
                    // 1. The cause was not to load new content (real closed connection)
                    // 2. The connection management was in-charge of the reconnection or lost connection
                    ConnectionLost?.Invoke(this, new EventArgs());
                    _connectionClosed = true;
                    _failedReconnectionsInARow = 0;
                    AnotarLogger.Info($"Hang Up cause, start reconnection");
                    StartReconnectionDelayTimer(true);
                }
            }
            finally
            {
                _semaphore.Release();
            }
        }

        public async void OnFailure(PushServerException e)
        {
            try
            {
                await _semaphore.WaitAsync();
                // Used when the exception carries no error code; 2 is itself in the restart set,
                // so a code-less failure takes the restart branch.
                var error = 2;
                if (e.GetErrorCode().HasValue)
                {
                    error = e.GetErrorCode().Value;
                }

                // Example: code 50 falls in 41 to 99 and restarts; code 21 restarts by exact
                // match; code 30 or 100 is only forwarded to the inner listener.
                if ((error > 40 && error < 100) || error == 1 || error == 2 || error == 21 || error == 25 || error == 68 ||
                    error == 71 || error == 74 || error == 75)
                {
                    _connectionClosed = true;
                    _failedReconnectionsInARow = 0;
                    AnotarLogger.Info($"Restart needed, error code: {error}");
                    StartReconnectionDelayTimer(true);
                }
                // This is our client error management
                _connectionListener?.OnFailure(e);
            }
            finally
            {
                _semaphore.Release();
            }
        }

        public async void OnFailure(PushConnException e)
        {
            try
            {
                await _semaphore.WaitAsync();
                // ConnectionManagerLive class own the Status variable, this will tell us what we want to do
                // but does not have an event on the listeners to let us know.
                _connectionClosed = true;
                _failedReconnectionsInARow = 0;
                AnotarLogger.Info($"Restart needed, Lost Connection");
                StartReconnectionDelayTimer(true);
                _connectionListener?.OnFailure(e);
            }
            finally
            {
                _semaphore.Release();
            }
        }

        private void DisposeCancellationToken()
        {
            // Does nothing when no reconnect is pending; otherwise cancels the delay, which makes
            // its continuation stop at the IsCanceled check, then disposes and forgets the source.
            if (_reconnectTokenSource == null) return;
            _reconnectTokenSource.Cancel();
            _reconnectTokenSource.Dispose();
            _reconnectTokenSource = null;
        }

        private async Task StartReconnectionDelayTimer(bool notifyAboutReconnection)
        {
            // Checked before the semaphore is taken, so after logout no delay or continuation is
            // created.
            if (_isLoggedOut) return;
            await _semaphore.WaitAsync();
            // A pending delay wins over a new request; the semaphore is released before the early
            // return.
            if (_reconnectTokenSource != null)
            {
                _semaphore.Release();
                return;
            }
            // Backoff time calculation
            var backOffTime = TimeSpan.FromMilliseconds(_failedReconnectionsInARow == 0 ? 0 : _retryReconnectDelay.TotalMilliseconds);
            // Time before marking as disconnected
            AnotarLogger.Info($"Trying to reconnect in {backOffTime.Humanize()}");
            // The delay computed above is 0 ms when _failedReconnectionsInARow is 0 and the
            // 30-second _retryReconnectDelay otherwise; e.g. a count of 0 reconnects at once, a
            // count of 2 waits 30 s.
            _reconnectTokenSource = new CancellationTokenSource();

            // Start the background task
            Task.Delay(backOffTime, _reconnectTokenSource.Token)
                .ContinueWith(async t =>
                {
                    // Cancellation from DisposeCancellationToken lands here, and the continuation
                    // then ends without touching any state.
                    if (t.IsCanceled) return;

                    AnotarLogger.Debug("Starting reconnection");
 
                    // Clears the source under the semaphore before reconnecting, so callbacks
                    // arriving during the reconnect can schedule a fresh delay.
                    _semaphore.Wait();
                    try
                    {
                        _reconnectTokenSource?.Dispose();
                        _reconnectTokenSource = null;
                    }
                    finally
                    {
                        _semaphore.Release();
                    }

                    try
                    {
                        await Reconnect(notifyAboutReconnection);
                    }
                    catch (Exception ex)
                    {
                        AnotarLogger.Error(ex, "Reconnection failed");
                        // Resets the flag Reconnect set, because Reconnect's own reset is skipped
                        // when it throws; without this every later Reconnect would return early.
                        _semaphore.Wait();
                        _reconnecting = false;
                        _semaphore.Release();
                    }
                });
            // Released only after the continuation is attached, so the new source and its delay
            // are registered in one hold of the semaphore.
            _semaphore.Release();
        }

        private async Task Reconnect(bool notifyAboutReconnection)
        {
            AnotarLogger.Debug("Trying to reconnect");
            await _semaphore.WaitAsync();
            // The check and the set of _reconnecting happen in one hold of the semaphore, so two
            // continuations cannot both get past it.
            if (_reconnecting || _isLoggedOut)
            {
                _semaphore.Release();
                return;
            }
            _reconnecting = true;
            _semaphore.Release();
            // Only the concrete LSClientWrapper offers LastSubscription, ReConnect and Subscribe;
            // with any other ILSClientWrapper this step is skipped and only the notification and
            // flag reset run.
            if (_lsClientWrapper is LSClientWrapper lsClientWrapper)
            {
                // Read before ReConnect is called, then replayed one subscription at a time after
                // it.
                var subscriptions = lsClientWrapper.LastSubscription();
                lsClientWrapper.ReConnect();
                // Pauses of 200 ms after reconnecting and 55 ms after each subscription; with
                // three subscriptions the replay takes about 200 + 3 × 55 = 365 ms.
                await Task.Delay(200);
                foreach (var subscription in subscriptions)
                {
                    lsClientWrapper.Subscribe(subscription);
                    await Task.Delay(55);
                }
            }
            if (notifyAboutReconnection)
            {
                Reconnected?.Invoke(this, EventArgs.Empty);
            }
            await _semaphore.WaitAsync();
            _reconnecting = false;
            _semaphore.Release();
        }
    }
}
