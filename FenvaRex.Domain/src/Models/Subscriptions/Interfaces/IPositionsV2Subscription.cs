/*
 * The subscription contract for PositionV2Change values, naming itself both as its entity type and
 * as the type it compares for equivalence.
 */
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Interfaces;
using FenvaRex.Domain.Models.Subscriptions.Base;

namespace FenvaRex.Domain.Models.Subscriptions.Interfaces
{
    public interface IPositionsV2Subscription : ISubscription<IPositionsV2Subscription, PositionV2Change>, ISubscriptionEquivalentComparer<IPositionsV2Subscription>
    {
    }
}
