using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Anotar.NLog;
using Dralelia.DotNetStandard.Client;
using SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData.Enums;
using SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData.Extensions;
using SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData.Interfaces;

namespace SOLRIRO.FenvaRex.Services.Dralelia
{
    /// <summary>
    /// Adding and removing subscriptions, and suspending the connection.
    /// </summary>
    public partial class StreamingClient
    {
        public ILsTableSubscriptionData AddSubscription(ILsTableSubscriptionData lsTableSubscriptionData)
        {
            // A table already known keeps its state; a new one is queued and, unless suspended,
            // subscribed in the next batch run.
            if (_subscriptions.TryAdd(lsTableSubscriptionData, SubscriptionState.BatchQueuedSubscribing) && !_isSuspended)
            {
                RunQueuedActions(new Dictionary<ILsTableSubscriptionData, SubscriptionState>
                {
                    { lsTableSubscriptionData, SubscriptionState.BatchQueuedSubscribing }
                });
            }

            return lsTableSubscriptionData;
        }

        public ILsTableSubscriptionData RemoveSubscription(ILsTableSubscriptionData lsTableSubscriptionData)
        {
            if (_subscriptions.TryGetValue(lsTableSubscriptionData, out var state)
                && _subscriptions.TryUpdate(lsTableSubscriptionData, SubscriptionState.BatchQueuedUnsubscribing, state))
            {
                lsTableSubscriptionData.UpdatesListener.StopUpdates();
                RemoveSubscriptionAction(lsTableSubscriptionData);
            }

            return lsTableSubscriptionData;
        }

        public async Task RemoveAllSubscriptions()
        {
            foreach (var lsTableSubscriptionData in _subscriptions.Keys.ToList())
            {
                RemoveSubscription(lsTableSubscriptionData);
            }

            await StopBatchUnsubscriptionJobAsync();
            SubscriptionsCleaned?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Closes the connection; the subscriptions stay known and are subscribed again on restore.
        /// </summary>
        public async Task SuspendConnection()
        {
            _isSuspended = true;
            _isStreamingOn = false;
            _subscriptions.Keys.ToList().ForEach(r => _subscriptions[r] = SubscriptionState.None);
            await _lsClientWrapper.CloseConnection();
        }

        public async Task RestoreConnection()
        {
            _isSuspended = false;
            await Task.Run(() => _lsClientWrapper.LsClient.connect());
            _isStreamingOn = _lsClientWrapper.LsClient.IsConnected;
            RunQueuedActions(_subscriptions.Keys.ToDictionary(r => r, r => _subscriptions[r] = SubscriptionState.BatchQueuedSubscribing));
        }

        private Task StopBatchUnsubscriptionJobAsync()
        {
            _batchStarted = false;
            return Task.CompletedTask;
        }

        /// <summary>
        /// A new connection listener means a new session: busy subscriptions are queued again.
        /// </summary>
        private void RestartSubscriptionsAfterReconnectionIfNeeded()
        {
            var busy = _subscriptions.Where(pair => pair.Value.IsBusy()).ToDictionary(r => r.Key, r => SubscriptionState.BatchQueuedSubscribing);
            if (busy.Count > 0)
            {
                RunQueuedActions(busy);
            }
        }

        /// <summary>
        /// Runs a subscribe or unsubscribe step and moves the subscription from its expected state to
        /// the next one. Failures are counted on the subscription, logged at most once per window,
        /// and after a number of them the next attempt waits before it is queued again.
        /// </summary>
        private async Task HandleSubscriptionException(ILsTableSubscriptionData lsTableSubscriptionData, Action action,
            SubscriptionState expectedState, SubscriptionState nextState)
        {
            try
            {
                action();
                _subscriptions.TryUpdate(lsTableSubscriptionData, nextState, expectedState);
                lsTableSubscriptionData.SubscribingFailures = 0;
                if (nextState == SubscriptionState.Subscribed)
                {
                    lsTableSubscriptionData.UpdatesListener.StartUpdates();
                }
            }
            catch (Exception exception)
            {
                LogSubscriptionExceptionIfRequired(lsTableSubscriptionData, exception);
                if (++lsTableSubscriptionData.SubscribingFailures >= NumberOfSubscribingFailuresToBackOff)
                {
                    await Task.Delay(SubscribingBackOffWaitingTimeInMillis);
                }

                LogTo.Warn($"Subscription {lsTableSubscriptionData.Id} failed {lsTableSubscriptionData.SubscribingFailures} times.");
            }
        }

        /// <summary>
        /// The key of the table's active subscription, made from its description and listener on
        /// first use.
        /// </summary>
        private SubscribedTableKey ConvertToSubscribedTableKey(ILsTableSubscriptionData lsTableSubscriptionData)
        {
            var tableSubscription = lsTableSubscriptionData.DraleliaTableSubscription;
            return tableSubscription.ActiveSubscription ??= lsTableSubscriptionData.SubscribedKey = new SubscribedTableKey(
                new SimpleTableInfo(lsTableSubscriptionData.GroupName, lsTableSubscriptionData.Mode, lsTableSubscriptionData.Schema, lsTableSubscriptionData.IsSnapshotRequired)
                {
                    DataAdapter = lsTableSubscriptionData.DataAdapter
                },
                lsTableSubscriptionData.UpdatesListener,
                lsTableSubscriptionData.CommandLogic);
        }
    }
}
