/*
 * A subscription that carries DMAOrdersChange values, uses this interface itself as its entity
 * type, and also serves as an equivalence comparer of its own kind.
 */
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Interfaces;
using FenvaRex.Domain.Models.Subscriptions.Base;

namespace FenvaRex.Domain.Models.Subscriptions.Interfaces
{
    public interface IActiveDMAOrdersSubscription : ISubscription<IActiveDMAOrdersSubscription, DMAOrdersChange>, ISubscriptionEquivalentComparer<IActiveDMAOrdersSubscription>
    {
    }
}
