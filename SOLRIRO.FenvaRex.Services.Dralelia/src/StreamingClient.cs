/*
 * Manages a streaming session: it sets up the wrapped client from the stored settings, connects,
 * and tracks each table subscription with a state in a shared concurrent dictionary.
 * Connection-lost and reconnect events from the auto-reconnect listener update the streaming flag
 * and server host name, reset queued entries, and replay busy subscriptions through
 * RunQueuedActions. RunQueuedActions feeds those entries to the client in rounds, limited by
 * per-port subscribing slots and paced by BatchWaitTime. Subscribe and unsubscribe calls run
 * through HandleSubscriptionException with a pair of states, and subscription errors are logged at
 * most once per window, only when online. Dispose stops the batch unsubscription job before
 * disposing the dependencies.
 */
using Anotar.NLog;
using Dralelia.DotNetStandard.Client;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Common.Enums;
using SOLRIRO.FenvaRex.Services.Dralelia.Settings;
using SOLRIRO.FenvaRex.Services.Dralelia.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData.Enums;
using SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData.Extensions;
using SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData.Interfaces;

namespace SOLRIRO.FenvaRex.Services.Dralelia
{
    /// <summary>
    /// Used to manage the connections to the pricing endpoint.
    /// </summary>
    public partial class StreamingClient : IStreamingClient, IDisposable, IStreamingClientSettings
    {
        /// <summary>
        /// Given to the client as its batch wait time; RunQueuedActions also pauses for this value
        /// between reservation rounds before freeing the slots.
        /// </summary>
        private const int BatchWaitTime = 25;
        private const int BatchJobThreadsLimit = 5;
        private const double MaxBandwidth = 999999d;
        /// <summary>
        /// Length of the window in which only the first subscription exception is logged; others
        /// raised inside the window are dropped.
        /// </summary>
        private const int LogSubscriptionExceptionThresholdMillis = 10000;

        private const int NumberOfSubscribingFailuresToBackOff = 4;
        private const int SubscribingBackOffWaitingTimeInMillis = 4500;

        private readonly ILSClientWrapper _lsClientWrapper;
        private readonly IConnectionListener _connectionListener;
        private readonly IConnectivityWatcher _connectivityWatcher;
        /// <summary>
        /// Shared by the connection event handlers and the queued subscribe and unsubscribe
        /// actions, which read and change the state of each entry.
        /// </summary>
        private readonly ConcurrentDictionary<ILsTableSubscriptionData, SubscriptionState> _subscriptions;

        /// <summary>
        /// Set while a delayed subscription-error log is pending, so
        /// LogSubscriptionExceptionIfRequired ignores further exceptions until it clears.
        /// </summary>
        private bool _isDuringSubscriptionExceptionLogging;

        private IStreamingSettings _streamingSettings;
        /// <summary>
        /// Follows the client's IsConnected after connect and reconnect and is cleared on
        /// connection loss; RemoveSubscriptionAction does nothing while it is false.
        /// </summary>
        private bool _isStreamingOn;
        private bool _batchStarted;
        private bool _isSuspended;

        /// <summary>
        /// Constructs and initialises a new instance.
        /// </summary>
        /// <param name="lsClientWrapper">The Dralelia client to use.</param>
        /// <param name="streamingSettings">The settings for the Streaming Client.</param>
        /// <param name="connectivityWatcher">The watcher of the internet connection.</param>
        /// <param name="connectionListener">The connection listener to use.</param>
        public StreamingClient(ILSClientWrapper lsClientWrapper, IStreamingSettings streamingSettings, IConnectivityWatcher connectivityWatcher, IConnectionListener connectionListener = null)
        {
            _lsClientWrapper = lsClientWrapper;
            _subscriptions = new ConcurrentDictionary<ILsTableSubscriptionData, SubscriptionState>();
            _connectionListener = connectionListener;
            _connectivityWatcher = connectivityWatcher;
            _streamingSettings = new StreamingSettings(streamingSettings);
        }

        public event EventHandler SubscriptionsCleaned;

        /// <summary>
        /// Host name read from ConnectionInfo after connect and after each reconnect; null when
        /// ConnectionInfo is null.
        /// </summary>
        public string ServerAddressesAfterLoadBalancing { get; private set; }

        private ConnectionInfo ConnectionInfo => _lsClientWrapper.LsClient.ConnectionInfo;

        /// <summary>
        /// Any NetworkAccess value other than Internet counts as offline, which stops queued
        /// subscribing and silences error logs.
        /// </summary>
        private bool IsInternetConnectionAvailable => _connectivityWatcher.CurrentNetworkAccess == NetworkAccess.Internet;

        /// <summary>
        /// Initializes the StreamingClient and thereby the session with the pricing endpoint.
        /// </summary>
        public void Initialize()
        {
            _lsClientWrapper.InitializeConnectionSettings(_streamingSettings);

            _lsClientWrapper.BatchWaitTime = BatchWaitTime;
            _lsClientWrapper.BatchJobThreadsLimit = BatchJobThreadsLimit;

            _lsClientWrapper.OnConnectionListenerChanged = RestartSubscriptionsAfterReconnectionIfNeeded;
            // An injected listener wins over a new AutoReconnectConnectionListener; the casts
            // below need the listener read back from the wrapper to be an
            // AutoReconnectConnectionListener, or they throw InvalidCastException.
            _lsClientWrapper.ConnectionListener = _connectionListener ?? new AutoReconnectConnectionListener(_lsClientWrapper);

            ((AutoReconnectConnectionListener)_lsClientWrapper.ConnectionListener).Connected += AutoReconnectConnectionListenerOnReconnected;
            ((AutoReconnectConnectionListener)_lsClientWrapper.ConnectionListener).ConnectionLost += AutoReconnectConnectionListenerOnConnectionLost;

            // Handlers are attached before connecting, so Connected or ConnectionLost raised
            // during connect reaches them.
            _lsClientWrapper.LsClient.connect();
            _isStreamingOn = _lsClientWrapper.LsClient.IsConnected;

            ServerAddressesAfterLoadBalancing = ConnectionInfo?.ServerHostName;
        }

        /// <summary>
        /// Disposes the resources taken by the StreamingClient.
        /// </summary>
        public async void Dispose()
        {
            LogTo.Debug($"StreamingClient disposal started.");

            // ContinueWith with no options runs the disposal even if the stop job faults or is
            // cancelled; as Dispose is async void, the caller regains control at this await,
            // before anything is disposed.
            await StopBatchUnsubscriptionJobAsync().ContinueWith(
                _ =>
                {
                    _lsClientWrapper.Dispose();

                    // Only the injected listener is disposed here; a listener created in
                    // Initialize is not held in this field.
                    if (_connectionListener is IDisposable connectionListenerDisposable)
                    {
                        connectionListenerDisposable.Dispose();
                    }

                    (_connectivityWatcher as IDisposable)?.Dispose();
                });

            LogTo.Debug($"StreamingClient disposal finished.");
        }

        void IStreamingClientSettings.ReplaceSettings(IStreamingSettings streamingSettings)
        {
            // Takes effect only where _streamingSettings is read later, such as a further
            // Initialize; the already connected client is not reconfigured here.
            _streamingSettings = new StreamingSettings(streamingSettings);
        }

        private async void AutoReconnectConnectionListenerOnReconnected(object sender, EventArgs e)
        {
            _isStreamingOn = _lsClientWrapper.LsClient.IsConnected;
            var oldServerAddress = ServerAddressesAfterLoadBalancing;
            ServerAddressesAfterLoadBalancing = ConnectionInfo?.ServerHostName;

            LogTo.Info($"Server address before LB: {oldServerAddress}");
            LogTo.Info($"Server address after LB:  {ServerAddressesAfterLoadBalancing}");

            // If the network does not come up, no subscriptions are replayed for this reconnect.
            var isConnected = await _lsClientWrapper.GetNetworkConnectionProxy().WaitUntilNetworkConnectionEstablishedAsync();

            if (isConnected)
            {
                // Every entry whose state is busy is replayed; RunQueuedActions reads only the
                // keys and the count, so the value given here does not change _subscriptions.
                RunQueuedActions(_subscriptions
                    .Where(pair => pair.Value.IsBusy())
                    .Select(r => r.Key)
                    .ToDictionary(r => r, r => SubscriptionState.BatchQueuedSubscribing));

                LogTo.Info($"Connected to: {ConnectionInfo?.ServerHostName}");
            }
        }

        private void AutoReconnectConnectionListenerOnConnectionLost(object sender, EventArgs e)
        {
            _isStreamingOn = false;
            LogTo.Warn($"All the subscriptions are lost at {DateTime.Now.ToLongTimeString()}");

            // TryUpdate compares against BatchQueuedSubscribing, so only busy entries still in
            // exactly that state become None; busy entries in other states keep them.
            _subscriptions
                .Where(pair => pair.Value.IsBusy())
                .ToDictionary(r => r.Key, r => SubscriptionState.BatchQueuedSubscribing)
                .ForEach(r => _subscriptions.TryUpdate(r.Key, SubscriptionState.None, r.Value));
        }

        private void LogErrorIfThereIsAnInternetConnection(string message, Exception exception)
        {
            // Keeps failures caused by being offline out of the error log.
            if (IsInternetConnectionAvailable)
            {
                LogTo.ErrorException(message, exception);
            }
        }

        private async void RunQueuedActions(Dictionary<ILsTableSubscriptionData, SubscriptionState> batchQueue)
        {
            LogTo.Info($"Run queued actions for {batchQueue.Count} subscriptions.");

            // some subscriptions may be created without being assigned to communication ports
            var communications = new List<CommunicationInformation>(_lsClientWrapper.ListCommunicationParameters().Select(
                    port => new CommunicationInformation
                    {
                        PortID = port.Key,
                        CommunicationStatePreassignment = _lsClientWrapper.GetCommunicationState(port.Key)
                    }).ToList())
                {
                    // Catch-all entry that starts Free, so subscriptions with no assigned port can
                    // still reserve a slot.
                    new CommunicationInformation
                    {
                        PortID = Constants.SubscriptionConstants.CommunicationPortNotAssigned,
                        CommunicationStatePreassignment = CommunicationState.Free
                    }
                };

            var index = 0;

            // Each pass reserves slots entry by entry until one is refused; for example, with
            // three entries where the third is refused, index stops at 2, the method pauses, frees
            // the slots, and the next pass starts at entry 2.
            while (index < batchQueue.Count)
            {
                LogTo.Info($"Run queued actions for {batchQueue.Count - index} subscriptions.");

                do
                {
                    // Checked before every entry; on loss the method returns and the remaining
                    // entries are not subscribed.
                    if (!IsInternetConnectionAvailable)
                    {
                        LogTo.Warn($"The subscription process stopped at {index} index due to the lost of internet connection.");
                        return;
                    }

                    var lsTableSubscriptionData = batchQueue.ElementAt(index).Key;

                    var portId = lsTableSubscriptionData.DraleliaTableSubscription.AssignedCommunicationPortId;

                    // Any stops at the first communication that grants a slot for this port;
                    // AddSubscriptionAction is async void, so the subscribe starts without being
                    // awaited.
                    if (communications.Any(r => r.TryToReserveSubscribingSlot(portId)))
                    {
                        AddSubscriptionAction(lsTableSubscriptionData);
                    }
                    else
                    {
                        // Index stays on the refused entry, so it is retried first after the
                        // pause.
                        break;
                    }

                    index++;
                }
                while (index < batchQueue.Count);

                // The pause runs only while entries remain, and the slots are freed only after it
                // ends, which spaces the rounds apart.
                if (_lsClientWrapper.BatchWaitTime >= 0 && index < batchQueue.Count)
                {
                    await TaskHelper
                        .DelayTask(_lsClientWrapper.BatchWaitTime)
                        .ContinueWith(_ => communications.ForEach(r => r.AllowToResetSubscribingSlot()));
                }
            }
        }

        private async void AddSubscriptionAction(ILsTableSubscriptionData lsTableSubscriptionData)
        {
            // A table removed while it waited in the batch queue stays unsubscribed.
            if (!_subscriptions.TryGetValue(lsTableSubscriptionData, out var state) || !state.IsBusy())
            {
                return;
            }

            // Runs the subscribe call with BatchQueuedSubscribing and Subscribed as the state
            // pair.
            await HandleSubscriptionException(
                lsTableSubscriptionData,
                () => _lsClientWrapper.LsClient.Subscribe(ConvertToSubscribedTableKey(lsTableSubscriptionData)),
                SubscriptionState.BatchQueuedSubscribing,
                SubscriptionState.Subscribed);
        }

        private void LogSubscriptionExceptionIfRequired(ILsTableSubscriptionData lsTableSubscriptionData, System.Exception exception)
        {
            // The first exception in a window starts a delayed log; the flag clears only after the
            // delay and the log.
            if (!_isDuringSubscriptionExceptionLogging)
            {
                _isDuringSubscriptionExceptionLogging = true;

                _ = Task.Factory.StartNew(async () =>
                {
                    await Task.Delay(LogSubscriptionExceptionThresholdMillis);

                    // Logs the exception captured by the call that opened the window, not any
                    // later one.
                    LogErrorIfThereIsAnInternetConnection($"An exception has been thrown since {LogSubscriptionExceptionThresholdMillis} ms during the subscription process.", exception);

                    _isDuringSubscriptionExceptionLogging = false;
                });
            }
        }

        private async void RemoveSubscriptionAction(ILsTableSubscriptionData lsTableSubscriptionData)
        {
            void RemoveSubscription(ILsTableSubscriptionData sub)
            {
                // While not streaming, the table is neither unsubscribed nor removed, so its entry
                // stays in _subscriptions.
                if (!_isStreamingOn)
                {
                    return;
                }

                _lsClientWrapper.LsClient.Unsubscribe(ConvertToSubscribedTableKey(lsTableSubscriptionData));

                RemoveActiveSubscriptionFromSubscriptions(sub);
            }

            // Runs the removal with BatchQueuedUnsubscribing and None as the state pair.
            await HandleSubscriptionException(
                lsTableSubscriptionData,
                () => RemoveSubscription(lsTableSubscriptionData),
                SubscriptionState.BatchQueuedUnsubscribing,
                SubscriptionState.None);
        }

        private void RemoveActiveSubscriptionFromSubscriptions(ILsTableSubscriptionData lsTableSubscriptionData)
        {
            // Clears the table's active subscription before dropping its dictionary entry;
            // TryRemove does nothing if the key is already gone.
            lsTableSubscriptionData.DraleliaTableSubscription.RemoveActiveSubscription();

            _subscriptions.TryRemove(lsTableSubscriptionData, out var _);
        }
    }
}
