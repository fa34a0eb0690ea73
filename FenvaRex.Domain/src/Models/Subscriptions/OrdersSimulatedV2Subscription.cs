/*
 * Defines the subscription for simulated order changes of the V2 kind, typed by
 * OrderSimulatedV2Change. Its manager type is an alias for the generic subscription manager over
 * IOrdersSimulatedV2Subscription. The class holds no fields, gives its manager, task factory and
 * delay to the Subscription base unchanged, and reports every instance as equivalent.
 */
using System;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Interfaces.SubscriptionsManagers.Base;
using FenvaRex.Domain.Models.Subscriptions.Base;
using FenvaRex.Domain.Models.Subscriptions.Interfaces;
using IOrdersSimulatedV2SubscriptionManager = FenvaRex.Domain.Interfaces.SubscriptionsManagers.Base.ISubscriptionManager<FenvaRex.Domain.Models.Subscriptions.Interfaces.IOrdersSimulatedV2Subscription>;

namespace FenvaRex.Domain.Models.Subscriptions
{
    public class OrdersSimulatedV2Subscription :
        Subscription<IOrdersSimulatedV2Subscription, OrderSimulatedV2Change>,
        IOrdersSimulatedV2Subscription
    {
        public OrdersSimulatedV2Subscription(IOrdersSimulatedV2SubscriptionManager subscriptionManager, ITaskFactory taskFactory, TimeSpan subscriptionDelay) : base(
            subscriptionManager, taskFactory, subscriptionDelay)
        {
        }

        /// <summary>
        /// Returns the instance itself, so the base works with it through its interface type.
        /// </summary>
        protected override IOrdersSimulatedV2Subscription Entity => this;
        public bool IsSubscriptionEquivalent(IOrdersSimulatedV2Subscription entity)
        {
            // Always true, even for null, since this class adds nothing that could tell two
            // instances apart.
            return true;
        }
    }
}
