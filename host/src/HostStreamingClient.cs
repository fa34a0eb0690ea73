using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Services.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData.Interfaces;

namespace FenvaRex.Host
{
    /// <summary>
    /// The streaming client the subscription managers hold: always the holder's current G2 client. The holder
    /// replaces its clients when the log-in changes the credentials, after the managers were built, and the log-in
    /// connects only the new one. The tables the managers opened, and their handlers of cleaned subscriptions, move
    /// to the new client when it replaces the one they were opened on; another user's tables do not (his log-in or switch
    /// has the managers subscribe again for the new user's account).
    /// </summary>
    public class HostStreamingClient : IStreamingClient
    {
        private readonly IStreamingClientsHolder _holder;
        private readonly SOLRIRO.FenvaRex.Common.ICredentialsHolder _credentialsHolder;
        private readonly List<ILsTableSubscriptionData> _tables = new();
        private IStreamingClient _last;
        private string _lastUsername;
        private EventHandler _subscriptionsCleaned;

        /// <summary>
        /// The holder (built first, so told first) replaces its clients when the credentials change; the tables
        /// move to the new client then, before the log-in connects it.
        /// </summary>
        public HostStreamingClient(IStreamingClientsHolder holder, SOLRIRO.FenvaRex.Common.ICredentialsHolder credentialsHolder)
        {
            _holder = holder;
            _credentialsHolder = credentialsHolder;
            credentialsHolder.CredentialsChanged += (_, _) => _ = Current;
        }

        private IStreamingClient Current
        {
            get
            {
                var current = _holder.GetStreamingClient(StreamingClientType.G2);
                lock (_tables)
                {
                    if (_last != null && !ReferenceEquals(_last, current))
                    {
                        _last.SubscriptionsCleaned -= _subscriptionsCleaned;
                        current.SubscriptionsCleaned += _subscriptionsCleaned;
                        if (_credentialsHolder.CurrentUsername == _lastUsername)
                            _tables.ForEach(table => current.AddSubscription(table));
                        else
                            _tables.Clear();
                    }
                    _last = current;
                    _lastUsername = _credentialsHolder.CurrentUsername;
                }
                return current;
            }
        }

        public event EventHandler SubscriptionsCleaned
        {
            add { lock (_tables) _subscriptionsCleaned += value; Current.SubscriptionsCleaned += value; }
            remove { lock (_tables) _subscriptionsCleaned -= value; Current.SubscriptionsCleaned -= value; }
        }

        public string ServerAddressesAfterLoadBalancing => Current.ServerAddressesAfterLoadBalancing;

        public void Initialize() => Current.Initialize();

        public ILsTableSubscriptionData AddSubscription(ILsTableSubscriptionData lsTableSubscriptionData)
        {
            var current = Current;
            lock (_tables) _tables.Add(lsTableSubscriptionData);
            return current.AddSubscription(lsTableSubscriptionData);
        }

        public ILsTableSubscriptionData RemoveSubscription(ILsTableSubscriptionData lsTableSubscriptionData)
        {
            var current = Current;
            lock (_tables) _tables.Remove(lsTableSubscriptionData);
            return current.RemoveSubscription(lsTableSubscriptionData);
        }

        public Task RemoveAllSubscriptions()
        {
            var current = Current;
            lock (_tables) _tables.Clear();
            return current.RemoveAllSubscriptions();
        }

        public Task SuspendConnection() => Current.SuspendConnection();

        public Task RestoreConnection() => Current.RestoreConnection();

        public void Dispose() => Current.Dispose();
    }
}
