/*
 * Defines the subscription for order changes, typed by OrdersChange. It forwards its manager, task
 * factory and delay unchanged to the Subscription base and adds no state of its own, so every
 * instance compares as equivalent.
 */
using System;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Interfaces.SubscriptionsManagers;
using FenvaRex.Domain.Interfaces.SubscriptionsManagers.Base;
using FenvaRex.Domain.Models.Subscriptions.Base;
using FenvaRex.Domain.Models.Subscriptions.Interfaces;

namespace FenvaRex.Domain.Models.Subscriptions
{
    internal class ActiveOrdersSubscription : 
        Subscription<IActiveOrdersSubscription, OrdersChange>,
        IActiveOrdersSubscription
    {
        public ActiveOrdersSubscription(IOrdersSubscriptionManager subscriptionManager, ITaskFactory taskFactory, TimeSpan subscriptionDelay) : base(
            subscriptionManager, taskFactory, subscriptionDelay)
        {
        }

        /// <summary>
        /// Returns the instance itself, so the base works with it through its interface type.
        /// </summary>
        protected override IActiveOrdersSubscription Entity => this;
        public bool IsSubscriptionEquivalent(IActiveOrdersSubscription entity)
        {
            // Always true, whatever is passed in, because this class adds no fields that could
            // differ.
            return true;
        }
    }
}
