/*
 * A subscription manager for heartbeat subscriptions, adding no members of its own.
 */
using FenvaRex.Domain.Interfaces.SubscriptionsManagers.Base;
using FenvaRex.Domain.Models.Subscriptions.Interfaces;

namespace FenvaRex.Domain.Interfaces.SubscriptionsManagers
{
    public interface IHeartbeatSubscriptionManager : ISubscriptionManager<IHeartbeatSubscription>
    {
    }
}
