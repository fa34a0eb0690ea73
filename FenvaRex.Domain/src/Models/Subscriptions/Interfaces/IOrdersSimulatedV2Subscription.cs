/*
 * A subscription carrying OrderSimulatedV2Change values, whose entity type is the interface itself
 * and which can be compared for equivalence with others of its kind.
 */
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Interfaces;
using FenvaRex.Domain.Models.Subscriptions.Base;

namespace FenvaRex.Domain.Models.Subscriptions.Interfaces
{
    public interface IOrdersSimulatedV2Subscription : ISubscription<IOrdersSimulatedV2Subscription, OrderSimulatedV2Change>, ISubscriptionEquivalentComparer<IOrdersSimulatedV2Subscription>
    {
    }
}
