/*
 * Subscription to order changes whose behaviour comes from the generic base. The constructor
 * passes the manager, task factory and delay straight through, and the subscription exposes itself
 * as its own entity.
 */
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Interfaces;
using FenvaRex.Domain.Interfaces.SubscriptionsManagers.Base;
using FenvaRex.Domain.Models.Subscriptions.Base;
using FenvaRex.Domain.Models.Subscriptions.Interfaces;

namespace FenvaRex.Domain.Models.Subscriptions;

public class OrdersV2Subscription : Subscription<IOrdersV2Subscription, OrderV2Change>, IOrdersV2Subscription
{
    public OrdersV2Subscription(ISubscriptionManager<IOrdersV2Subscription> subscriptionManager,
        ITaskFactory taskFactory, TimeSpan subscriptionDelay)
        : base(subscriptionManager, taskFactory, subscriptionDelay)
    {
    }

    /// <summary>
    /// Returning this lets the base class hand this subscription to its manager.
    /// </summary>
    protected override IOrdersV2Subscription Entity => this;

    /// <summary>
    /// Any other orders subscription, even null, counts as equivalent.
    /// </summary>
    public bool IsSubscriptionEquivalent(IOrdersV2Subscription entity)
    {
        return true;
    }
}
