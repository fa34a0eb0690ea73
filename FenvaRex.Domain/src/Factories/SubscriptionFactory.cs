/*
 * Creates four kinds of subscription: positions V2, active orders, active DMA orders and orders
 * V2. The overload is chosen by the type of manager the caller passes. All of them share this
 * factory's task factory, and each reads SubscriptionDelay from the provider when it is created.
 */
using FenvaRex.Domain.Interfaces.SubscriptionsManagers;
using FenvaRex.Domain.Models.Subscriptions.Interfaces;
using FenvaRex.Domain.Models.Subscriptions;
using FenvaRex.Domain.Enums;
namespace FenvaRex.Domain.Factories
{
    #region

    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using FenvaRex.Domain.Factories.Interfaces;
    using FenvaRex.Domain.Models.Interfaces;
    using FenvaRex.Domain.Services.Interfaces;

    #endregion

    /// <summary>
    /// Builds subscription models from subscription replies. It receives the time-span and task
    /// factories, which control timing and background work for each subscription.
    /// </summary>
    public class SubscriptionFactory : ISubscriptionFactory
    {
        private readonly ITimeSpanProvider _timeSpanProvider;

        /// <summary>
        /// The same task factory instance goes to every subscription made here.
        /// </summary>
        private readonly ITaskFactory _taskFactory;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SubscriptionFactory(ITimeSpanProvider timeSpanProvider, ITaskFactory taskFactory)
        {
            _timeSpanProvider = timeSpanProvider;
            _taskFactory = taskFactory;
        }
    

        /// <summary>
        /// Evaluated on every access, so each subscription gets the delay the provider returns at
        /// that moment.
        /// </summary>
        private TimeSpan SubscriptionDelay => _timeSpanProvider.GetTimeSpanFor(TimeSpanType.SubscriptionDelay);

        /// <summary>
        /// The caller supplies the manager, unlike the simulated-orders factory, which holds its
        /// own.
        /// </summary>
        public IPositionsV2Subscription Create(IPositionsV2SubscriptionManager subscriptionManager)
        {
            return new PositionsV2Subscription(subscriptionManager, _taskFactory, SubscriptionDelay);
        }

        public IActiveOrdersSubscription Create(IOrdersSubscriptionManager subscriptionManager)
        {
            return new ActiveOrdersSubscription(subscriptionManager, _taskFactory, SubscriptionDelay);
        }

        /// <summary>
        /// DMA orders get their own manager type and subscription class, separate from ordinary
        /// active orders.
        /// </summary>
        public IActiveDMAOrdersSubscription Create(IDMAOrdersSubscriptionManager subscriptionManager)
        {
            return new ActiveDMAOrdersSubscription(subscriptionManager, _taskFactory, SubscriptionDelay);
        }

        public IOrdersV2Subscription Create(IOrdersV2SubscriptionManager subscriptionManager)
        {
            return new OrdersV2Subscription(subscriptionManager, _taskFactory, SubscriptionDelay);
        }
    }
}
