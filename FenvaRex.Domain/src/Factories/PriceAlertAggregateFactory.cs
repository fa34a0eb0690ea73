/*
 * Wraps a list of price alerts in an aggregate that uses the shared price-alert subscription
 * manager, task factory and time-span provider. Unlike the signal and subscription factories here,
 * it passes the provider itself rather than a delay value it has read.
 */
using System.Collections.Generic;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Aggregates;
namespace FenvaRex.Domain.Factories
{
    #region

    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using FenvaRex.Domain.Factories.Interfaces;
    using FenvaRex.Domain.Interfaces.SubscriptionsManagers;
    using FenvaRex.Domain.Services.Interfaces;

    #endregion

    /// <summary>
    /// Builds the price-alert aggregate. It receives the price-alert subscription manager that
    /// feeds it updates, plus the time-span and task factories used for timing and background work.
    /// </summary>
    public class
        PriceAlertAggregateFactory : IPriceAlertAggregateFactory
    {
        /// <summary>
        /// This manager is shared by every aggregate this factory builds.
        /// </summary>
        private readonly IPriceAlertSubscriptionManager _priceAlertSubscriptionManager;

        private readonly ITimeSpanProvider _timeSpanProvider;

        private readonly ITaskFactory _taskFactory;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PriceAlertAggregateFactory(
            IPriceAlertSubscriptionManager priceAlertSubscriptionManager,
            ITimeSpanProvider timeSpanProvider,
            ITaskFactory taskFactory)
        {
            _priceAlertSubscriptionManager = priceAlertSubscriptionManager;
            _timeSpanProvider = timeSpanProvider;
            _taskFactory = taskFactory;
        }
    

        public IPriceAlertsAggregate Create(IList<IPriceAlert> priceAlerts)
        {
            // No check is made here, so an empty or null list goes straight to the aggregate. The
            // provider is passed whole, ahead of the task factory.
            return new PriceAlertsAggregate(_priceAlertSubscriptionManager, priceAlerts, _timeSpanProvider, _taskFactory);
        }
    }
}
