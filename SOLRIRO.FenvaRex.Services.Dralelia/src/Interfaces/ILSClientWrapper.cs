using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Dralelia.DotNetStandard.Client;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Interfaces
{
    /// <summary>
    /// Keep the SubscribedTableKey that SubscribeTable returns, as
    /// ILsTableSubscriptionData.SubscribedKey does. UnsubscribeTable, ForceUnsubscribeTable and
    /// UnsubscribeTables all need it. A Reconnect call without a token cannot be cancelled. Pair
    /// every BatchRequests call with CloseBatch.
    /// </summary>
    public interface ILSClientWrapper
    {
        /// <summary>
        /// Get the time the client will wait when the Lightstreamation connection is
        /// lost until it tries to reconnect.
        /// </summary>
        TimeSpan ReconnectionTimeout { get; }

        /// <summary>
        ///     Opens in async way the Lightstreamation session (before we call this method we need to create the session in Open Gate
        ///     first.
        /// </summary>
        /// <param name="connectionInfo"></param>
        /// <param name="connectionListener"></param>
        /// <returns></returns>
        Task<string> OpenConnection(ConnectionInfo connectionInfo, IConnectionListener connectionListener);

        /// <summary>
        /// Only the connection details change here. The listener passed to OpenConnection is not
        /// part of this call.
        /// </summary>
        void ReplaceConnectionInfo(ConnectionInfo connectionInfo);

        /// <summary>
        /// If the connection is disconnected to server, it retries the subscriptions.
        /// </summary>
        /// <returns></returns>
        Task Reconnect(CancellationToken token = default);

        /// <summary>
        /// Closes the Lightstreamation connection.
        /// </summary>
        /// <param name="loggingOut"></param>
        /// <returns></returns>
        Task CloseConnection(bool loggingOut = false);

        /// <summary>
        /// Subscribes to a description of a Dralelia table.
        /// </summary>
        /// <param name="simpleTableInfo"></param>
        /// <param name="listener">It's the listener that gonna update the data for this listener</param>
        /// <param name="commandLogic"></param>
        /// <returns></returns>
        Task<SubscribedTableKey> SubscribeTable(SimpleTableInfo simpleTableInfo, IHandyTableListener listener,
            bool commandLogic);

        /// <summary>
        /// Unsubscribes from the description of an existing Dralelia table.This method will need 
        /// the subscription to be able to unsubscribe.
        /// </summary>
        /// <param name="subscribedTableKey">The subscription that will be unsubscribe</param>
        Task UnsubscribeTable(SubscribedTableKey subscribedTableKey);

        /// <summary>
        /// Takes the same key as UnsubscribeTable, so the key must still be held when forcing.
        /// </summary>
        Task ForceUnsubscribeTable(SubscribedTableKey subscribedTableKey);

        /// <summary>
        /// Unsubscribes from the description of all the existing Dralelia table.This method will 
        /// need the subscriptions to be able to unsubscribe.
        /// </summary>
        /// <param name="subscribedTableKeys"> </param>
        Task UnsubscribeTables(SubscribedTableKey[] subscribedTableKeys);

        /// <summary>
        /// Bactching requests.
        /// </summary>
        void BatchRequests(int batchSize);

        /// <summary>
        /// Close batching.
        /// </summary>
        void CloseBatch();

        /// <summary>
        /// The client library's own client.
        /// </summary>
        LSClient LsClient { get; }

        /// <summary>
        /// Milliseconds between subscription batches; negative for no pause.
        /// </summary>
        int BatchWaitTime { get; set; }

        int BatchJobThreadsLimit { get; set; }

        /// <summary>
        /// Called each time ConnectionListener is replaced.
        /// </summary>
        Action OnConnectionListenerChanged { get; set; }

        IConnectionListener ConnectionListener { get; set; }

        /// <summary>
        /// Takes server URL, user name, session id and adapter set for the next connection.
        /// </summary>
        void InitializeConnectionSettings(IStreamingSettings streamingSettings);

        INetworkConnectionProxy GetNetworkConnectionProxy();

        /// <summary>
        /// The communication ports by id.
        /// </summary>
        IEnumerable<KeyValuePair<int, string>> ListCommunicationParameters();

        CommunicationState GetCommunicationState(int portId);

        void Dispose();

    }
}
