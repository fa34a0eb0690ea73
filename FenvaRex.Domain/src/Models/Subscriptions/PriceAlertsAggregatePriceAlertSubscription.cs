/*
 * Ties the shared Subscription logic to one price alerts aggregate. The aggregate passed to the
 * constructor becomes the Entity that the base class gives to the subscription manager. The base
 * class passes it after the delay when the first handler subscribes, and passes it again when the
 * last handler leaves.
 */
using System;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Interfaces.SubscriptionsManagers;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
using FenvaRex.Domain.Models.Subscriptions.Base;
using FenvaRex.Domain.Models.Subscriptions.Interfaces;

namespace FenvaRex.Domain.Models.Subscriptions
{
    /// <summary>
    /// The alert state changes of a price alerts aggregate, subscribed through the price alert
    /// subscription manager.
    /// </summary>
    public class PriceAlertsAggregatePriceAlertSubscription : Subscription<IPriceAlertsAggregate, AlertStateChange>,
        IPriceAlertsAggregatePriceAlertSubscription
    {
        private readonly IPriceAlertsAggregate _priceAlertsAggregate;

        public PriceAlertsAggregatePriceAlertSubscription(IPriceAlertsAggregate priceAlertsAggregate,
            IPriceAlertSubscriptionManager subscriptionManager, ITaskFactory taskFactory, TimeSpan subscriptionDelay)
            : base(subscriptionManager, taskFactory, subscriptionDelay)
        {
            _priceAlertsAggregate = priceAlertsAggregate;
        }

        /// <summary>
        /// Returns the same aggregate on every call, so the Subscribe and Unsubscribe calls to the
        /// manager name one entity.
        /// </summary>
        protected override IPriceAlertsAggregate Entity => _priceAlertsAggregate;
    }
}
