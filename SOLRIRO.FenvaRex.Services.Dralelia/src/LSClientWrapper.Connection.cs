/*
 * Wraps the streaming client's connection and table calls, running blocking client calls on
 * pool-thread tasks. InitializeConnectionSettings and OpenConnection store the connection info and
 * listener in _lastConnectionInfo and _lastConnectionListener, which the port listing and
 * CloseConnection read later. Port state is derived live from IsConnected, so the single port
 * reads Free only while the client is connected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Dralelia.DotNetStandard.Client;
using SOLRIRO.FenvaRex.Services.Dralelia.Interfaces;

namespace SOLRIRO.FenvaRex.Services.Dralelia
{
    /// <summary>
    /// The connection and table members of the wrapper; the client runs one communication port (0).
    /// </summary>
    public partial class LSClientWrapper : INetworkConnectionProxy
    {
        /// <summary>
        /// Sole port id: ListCommunicationParameters yields only this id, and GetCommunicationState
        /// reports any other id as Busy.
        /// </summary>
        private const int CommunicationPortId = 0;
        private Action _onConnectionListenerChanged;

        public LSClient LsClient => _lsClient;

        public int BatchWaitTime { get; set; }

        public int BatchJobThreadsLimit { get; set; }

        public Action OnConnectionListenerChanged
        {
            get => _onConnectionListenerChanged;
            set => _onConnectionListenerChanged = value;
        }

        public IConnectionListener ConnectionListener
        {
            get => _lastConnectionListener;
            set
            {
                // Stores the listener, hands it to the client, then fires the change callback, so
                // the callback sees the new listener already in place.
                _lastConnectionListener = value;
                _lsClient.ConnectionListener = value;
                _onConnectionListenerChanged?.Invoke();
            }
        }

        public void InitializeConnectionSettings(IStreamingSettings streamingSettings)
        {
            // The session id goes in as the password; the info is kept so
            // ListCommunicationParameters can report its server URL.
            _lastConnectionInfo = new ConnectionInfo
            {
                PushServerUrl = streamingSettings.ServerUrl,
                User = streamingSettings.Username,
                Password = streamingSettings.SessionId,
                Adapter = streamingSettings.Adapter
            };
            _lsClient.ConnectionInfo = _lastConnectionInfo;
        }

        public Task<string> OpenConnection(ConnectionInfo connectionInfo, IConnectionListener connectionListener)
        {
            _lastConnectionInfo = connectionInfo;
            _lastConnectionListener = connectionListener;
            // Resolves to the server host name if the client is connected after the open,
            // otherwise to null; the open itself runs on a pool thread.
            return Task.Run(() =>
            {
                _lsClient.OpenConnection(connectionInfo, connectionListener);
                return _lsClient.IsConnected ? connectionInfo.ServerHostName : null;
            });
        }

        /// <summary>
        /// The token only cancels a start that has not begun; a ReConnect already running is not
        /// interrupted.
        /// </summary>
        public Task Reconnect(CancellationToken token = default) => Task.Run(ReConnect, token);

        /// <summary>
        /// When logging out, an auto-reconnecting listener is told first, so the close does not
        /// bring the connection back.
        /// </summary>
        public Task CloseConnection(bool loggingOut = false)
        {
            if (loggingOut && _lastConnectionListener is AutoReconnectConnectionListener autoReconnectConnectionListener)
            {
                autoReconnectConnectionListener.IsLoggedOut = true;
            }

            // The close runs synchronously on the caller's thread, so the returned task is already
            // complete.
            _lsClient.CloseConnection();
            return Task.CompletedTask;
        }

        public Task<SubscribedTableKey> SubscribeTable(SimpleTableInfo simpleTableInfo, IHandyTableListener listener, bool commandLogic) =>
            Task.Run(() => _lsClient.SubscribeTable(simpleTableInfo, listener, commandLogic));

        public Task UnsubscribeTable(SubscribedTableKey subscribedTableKey) => Task.Run(() => _lsClient.UnsubscribeTable(subscribedTableKey));

        public Task ForceUnsubscribeTable(SubscribedTableKey subscribedTableKey) => Task.Run(() => _lsClient.ForceUnsubscribeTable(subscribedTableKey));

        public Task UnsubscribeTables(SubscribedTableKey[] subscribedTableKeys) => Task.Run(() => _lsClient.UnsubscribeTables(subscribedTableKeys));

        public INetworkConnectionProxy GetNetworkConnectionProxy() => this;

        /// <summary>
        /// Waits up to the reconnection timeout for the client's session.
        /// </summary>
        public async Task<bool> WaitUntilNetworkConnectionEstablishedAsync()
        {
            // Example: with a 30-second timeout the loop polls every 100 ms, about 300 times at
            // most, and stops as soon as IsConnected turns true; the final read also counts a
            // connection made during the last delay.
            var deadline = DateTime.UtcNow + ReconnectionTimeout;
            while (!_lsClient.IsConnected && DateTime.UtcNow < deadline)
            {
                await Task.Delay(100);
            }

            return _lsClient.IsConnected;
        }

        public IEnumerable<KeyValuePair<int, string>> ListCommunicationParameters()
        {
            // Before any connection info is set, the port is listed with a null URL rather than
            // throwing.
            yield return new KeyValuePair<int, string>(CommunicationPortId, _lastConnectionInfo?.PushServerUrl);
        }

        /// <summary>
        /// Free needs both the known port id and a live connection; CommunicationInformation
        /// reserves a slot only on Free.
        /// </summary>
        public CommunicationState GetCommunicationState(int portId) =>
            portId == CommunicationPortId && _lsClient.IsConnected ? CommunicationState.Free : CommunicationState.Busy;

        /// <summary>
        /// The tables subscribed on the current session.
        /// </summary>
        public IList<SubscribedTableKey> LastSubscription() => _lsClient.SubscribedTables.ToList();

        /// <summary>
        /// Starts a new session with the last connection info and listener.
        /// </summary>
        public void ReConnect() => _lsClient.connect();

        /// <summary>
        /// Subscribes again a table the reconnection listed before it connected; one unsubscribed since stays closed.
        /// </summary>
        public void Subscribe(SubscribedTableKey subscribedTableKey)
        {
            if (_lsClient.SubscribedTables.Contains(subscribedTableKey))
            {
                _lsClient.Subscribe(subscribedTableKey);
            }
        }

        /// <summary>
        /// Closes as a logout, so an auto-reconnecting listener is marked logged out first and does
        /// not reopen the connection.
        /// </summary>
        public void Dispose() => CloseConnection(true);

        private void ReconnectTask(ConnectionInfo connectionInfo, IConnectionListener connectionListener, TimeSpan delay)
        {
            // After the delay a continuation opens the connection; nothing here awaits it.
            Task.Delay(delay).ContinueWith(_ => _lsClient.OpenConnection(connectionInfo, connectionListener));
        }
    }
}
