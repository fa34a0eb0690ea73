/*
 * Creates simulated-orders V2 subscriptions. Every subscription uses the same manager and task
 * factory held by this factory. On each Create it asks the time-span provider for the
 * SubscriptionDelay value again, so each subscription gets the delay the provider returns at that
 * moment.
 */
using FenvaRex.Domain.Models.Subscriptions.Interfaces;
using FenvaRex.Domain.Models.Subscriptions;
using FenvaRex.Domain.Enums;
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
    /// Builds the simulated-orders V2 subscription objects. It receives the subscription manager
    /// that serves them, plus the time-span and task factories that govern timing and background
    /// work.
    /// </summary>
    public class
        OrdersSimulatedV2SubscriptionFactory : IOrdersSimulatedV2SubscriptionFactory
    {
        /// <summary>
        /// One manager, given in the constructor, serves every subscription this factory makes.
        /// </summary>
        private readonly IOrdersSimulatedV2SubscriptionManager _ordersSimulatedSubscriptionManager;

        private readonly ITimeSpanProvider _timeSpanProvider;

        private readonly ITaskFactory _taskFactory;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public OrdersSimulatedV2SubscriptionFactory(
            IOrdersSimulatedV2SubscriptionManager ordersSimulatedSubscriptionManager,
            ITimeSpanProvider timeSpanProvider,
            ITaskFactory taskFactory)
        {
            _ordersSimulatedSubscriptionManager = ordersSimulatedSubscriptionManager;
            _timeSpanProvider = timeSpanProvider;
            _taskFactory = taskFactory;
        }
    

        public IOrdersSimulatedV2Subscription Create()
        {
            // Each call makes a new subscription object and passes it the delay value, not the
            // provider.
            return new OrdersSimulatedV2Subscription(_ordersSimulatedSubscriptionManager, _taskFactory, _timeSpanProvider.GetTimeSpanFor(TimeSpanType.SubscriptionDelay));
        }
    }
}
