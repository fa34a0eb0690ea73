using System;
using System.Threading.Tasks;
using SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData.Interfaces;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Interfaces
{
    public interface IStreamingClient : IDisposable
    {
        /// <summary>
        /// Handlers receive plain EventArgs, with no detail of which subscriptions were removed.
        /// </summary>
        event EventHandler SubscriptionsCleaned;
        string ServerAddressesAfterLoadBalancing { get; }
        void Initialize();
        /// <summary>
        /// Auto-subscribes the subscriptions.
        /// </summary>
        /// <param name="lsTableSubscriptionData">The subscriptions array</param>
        /// <returns>The subscription subscribed.</returns>
        ILsTableSubscriptionData AddSubscription(ILsTableSubscriptionData lsTableSubscriptionData);

        /// <summary>
        /// Auto-unsubscribe the subscriptions.
        /// </summary>
        /// <param name="lsTableSubscriptionData">The subscriptions array</param>
        /// <returns>The subscription unsubscribed.</returns>
        ILsTableSubscriptionData RemoveSubscription(ILsTableSubscriptionData lsTableSubscriptionData);

        /// <summary>
        /// Unlike RemoveSubscription this is asynchronous. Await it before assuming the
        /// subscriptions are gone.
        /// </summary>
        Task RemoveAllSubscriptions();

        Task SuspendConnection();

        Task RestoreConnection();
    }
}
