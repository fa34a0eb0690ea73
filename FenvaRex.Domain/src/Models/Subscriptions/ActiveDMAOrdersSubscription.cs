/*
 * Defines the subscription for DMA order changes: it adds no fields of its own, passes its
 * manager, task factory and delay straight to the generic Subscription base, and reports itself as
 * the entity that base works with.
 */
using System;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Interfaces.SubscriptionsManagers;
using FenvaRex.Domain.Models.Subscriptions.Base;
using FenvaRex.Domain.Models.Subscriptions.Interfaces;

namespace FenvaRex.Domain.Models.Subscriptions
{
    internal class ActiveDMAOrdersSubscription : 
        Subscription<IActiveDMAOrdersSubscription, DMAOrdersChange>,
        IActiveDMAOrdersSubscription
    {
        public ActiveDMAOrdersSubscription(IDMAOrdersSubscriptionManager subscriptionManager, ITaskFactory taskFactory, TimeSpan subscriptionDelay) : base(
            subscriptionManager, taskFactory, subscriptionDelay)
        {
        }

        /// <summary>
        /// Returns the instance itself, so the base class sees this object through its interface
        /// type.
        /// </summary>
        protected override IActiveDMAOrdersSubscription Entity => this;
        public bool IsSubscriptionEquivalent(IActiveDMAOrdersSubscription entity)
        {
            // The argument is never read, so any instance, or even null, counts as equivalent.
            return true;
        }
    }
}
