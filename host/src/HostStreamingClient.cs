using System;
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
    /// connects only the new one.
    /// </summary>
    public class HostStreamingClient : IStreamingClient
    {
        private readonly IStreamingClientsHolder _holder;

        public HostStreamingClient(IStreamingClientsHolder holder) => _holder = holder;

        private IStreamingClient Current => _holder.GetStreamingClient(StreamingClientType.G2);

        public event EventHandler SubscriptionsCleaned { add => Current.SubscriptionsCleaned += value; remove => Current.SubscriptionsCleaned -= value; }

        public string ServerAddressesAfterLoadBalancing => Current.ServerAddressesAfterLoadBalancing;

        public void Initialize() => Current.Initialize();

        public ILsTableSubscriptionData AddSubscription(ILsTableSubscriptionData lsTableSubscriptionData) => Current.AddSubscription(lsTableSubscriptionData);

        public ILsTableSubscriptionData RemoveSubscription(ILsTableSubscriptionData lsTableSubscriptionData) => Current.RemoveSubscription(lsTableSubscriptionData);

        public Task RemoveAllSubscriptions() => Current.RemoveAllSubscriptions();

        public Task SuspendConnection() => Current.SuspendConnection();

        public Task RestoreConnection() => Current.RestoreConnection();

        public void Dispose() => Current.Dispose();
    }
}
