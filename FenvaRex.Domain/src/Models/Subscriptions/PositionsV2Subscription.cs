/*
 * Subscription to position changes whose behaviour comes from the generic base. It takes the
 * positions-specific manager and passes it on with the task factory and delay, and the
 * subscription exposes itself as its entity.
 */
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Interfaces;
using FenvaRex.Domain.Interfaces.SubscriptionsManagers;
using FenvaRex.Domain.Models.Subscriptions.Base;
using FenvaRex.Domain.Models.Subscriptions.Interfaces;

namespace FenvaRex.Domain.Models.Subscriptions;

public class PositionsV2Subscription : Subscription<IPositionsV2Subscription, PositionV2Change>,
    IPositionsV2Subscription
{
    public PositionsV2Subscription(IPositionsV2SubscriptionManager subscriptionManager,
        ITaskFactory taskFactory, TimeSpan subscriptionDelay)
        : base(subscriptionManager, taskFactory, subscriptionDelay)
    {
    }

    /// <summary>
    /// Returning this lets the base class hand this subscription to its manager.
    /// </summary>
    protected override IPositionsV2Subscription Entity => this;


    /// <summary>
    /// Any other positions subscription, even null, counts as equivalent.
    /// </summary>
    public bool IsSubscriptionEquivalent(IPositionsV2Subscription entity)
    {
        return true;
    }
}
