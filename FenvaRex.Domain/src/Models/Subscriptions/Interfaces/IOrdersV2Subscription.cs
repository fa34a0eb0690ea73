/*
 * A subscription carrying OrderV2Change values; the interface is both its own entity type and its
 * own equivalence comparer.
 */
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Interfaces;
using FenvaRex.Domain.Models.Subscriptions.Base;

namespace FenvaRex.Domain.Models.Subscriptions.Interfaces
{
    public interface IOrdersV2Subscription : ISubscription<IOrdersV2Subscription, OrderV2Change>, ISubscriptionEquivalentComparer<IOrdersV2Subscription>
    {
    }
}
