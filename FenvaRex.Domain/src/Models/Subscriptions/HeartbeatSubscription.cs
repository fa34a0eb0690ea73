/*
 * Defines the heartbeat subscription on top of the generic Subscription base. The manager type
 * here is an alias for the generic subscription manager over IHeartbeatSubscription, not a
 * separate interface. The class adds no state, hands every constructor argument to the base and
 * treats all instances as equivalent.
 */
using System;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Interfaces.SubscriptionsManagers.Base;
using FenvaRex.Domain.Models.Subscriptions.Base;
using FenvaRex.Domain.Models.Subscriptions.Interfaces;
using IHeartbeatSubscriptionManager = FenvaRex.Domain.Interfaces.SubscriptionsManagers.Base.ISubscriptionManager<FenvaRex.Domain.Models.Subscriptions.Interfaces.IHeartbeatSubscription>;

namespace FenvaRex.Domain.Models.Subscriptions
{
    public class HeartbeatSubscription : Subscription<IHeartbeatSubscription, HeartbeatChange>,
        IHeartbeatSubscription
    {
        public HeartbeatSubscription(IHeartbeatSubscriptionManager subscriptionManager, ITaskFactory taskFactory, TimeSpan subscriptionDelay) : base(
            subscriptionManager, taskFactory, subscriptionDelay)
        {
        }

        /// <summary>
        /// Returns the instance itself, so the base class sees it through its interface type.
        /// </summary>
        protected override IHeartbeatSubscription Entity => this;
        public bool IsSubscriptionEquivalent(IHeartbeatSubscription entity)
        {
            // The argument is ignored, so any instance, including null, counts as equivalent.
            return true;
        }
    }
}
