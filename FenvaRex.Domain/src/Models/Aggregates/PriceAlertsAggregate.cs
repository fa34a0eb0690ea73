namespace FenvaRex.Domain.Models.Aggregates
{
    #region

    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    using FenvaRex.Domain.Interfaces;
    using FenvaRex.Domain.Interfaces.SubscriptionsManagers;
    using FenvaRex.Domain.Models.Interfaces;
    using FenvaRex.Domain.Models.Interfaces.Aggregates;
    using FenvaRex.Domain.Models.Subscriptions.Interfaces;
    using FenvaRex.Domain.Services.Interfaces;
    using FenvaRex.Domain.Factories.Interfaces;

    #endregion

    /// <summary>
    ///     Price Alerts Aggregate
    /// </summary>
    internal class PriceAlertsAggregate : IPriceAlertsAggregate
    {
        #region Fields

        /// <summary>
        ///     The _price alerts
        /// </summary>
        private readonly IList<IPriceAlert> _priceAlerts;

        #endregion

        #region Constructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="PriceAlertsAggregate" /> class.
        /// </summary>
        /// <param name="priceAlertSubscriptionManager">
        /// The price alert subscription manager.
        /// </param>
        /// <param name="priceAlerts">
        /// The price alerts.
        /// </param>
        /// <param name="timeSpanProvider">
        /// The time Span Provider.
        /// </param>
        /// <param name="taskFactory">
        /// The task Factory.
        /// </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PriceAlertsAggregate(
            IPriceAlertSubscriptionManager priceAlertSubscriptionManager,
            IList<IPriceAlert> priceAlerts,
            ITimeSpanProvider timeSpanProvider,
            ITaskFactory taskFactory)
        {
            _priceAlerts = priceAlerts;
            PriceAlertSubscription = new Subscriptions.PriceAlertsAggregatePriceAlertSubscription(this, priceAlertSubscriptionManager,
                taskFactory, timeSpanProvider.GetTimeSpanFor(Domain.Enums.TimeSpanType.SubscriptionDelay));
        }

        #endregion

        #region Properties


        /// <summary>
        ///     Gets a value indicating whether max price alert amount is reached
        /// </summary>
        public bool IsMaxAlertAmountReached { get; }


        /// <summary>
        ///     Gets the price alert subscription.
        /// </summary>
        /// <value>
        ///     The price alert subscription.
        /// </value>
        public IPriceAlertsAggregatePriceAlertSubscription
            PriceAlertSubscription { get; }

        #endregion
    

        public IList<IPriceAlert> GetPriceAlerts()
        {
            return _priceAlerts;
        }

        public bool IsSubscriptionEquivalent(IPriceAlertsAggregate entity)
        {
            return entity != null;
        }
    }
}
