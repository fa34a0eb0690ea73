/*
 * Specializes the same listener base for regular orders. The base receives the time-span provider,
 * undelivered-updates handler and task factory. The subscription factory and regular orders
 * subscription manager stay here, for the subscription override. The base reads each OrdersChange
 * through two more overrides, one for its ID and one for its trading account ID.
 */
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Interfaces.Plugins;
using FenvaRex.Domain.Interfaces.SubscriptionsManagers;
using FenvaRex.Domain.Models.Subscriptions.Interfaces;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Domain.Processors.Interfaces;
using FenvaRex.Domain.Services.Interfaces;

namespace FenvaRex.Domain.Adapter.Listeners
{
    /// <summary>
    /// Specializes the shared base for regular order subscriptions and OrdersChange notifications.
    /// </summary>
    public class ActiveOrdersDraleliaUpdatesListenerProcessor :
        ActiveOrdersDraleliaUpdatesListenerProcessorBase<IActiveOrdersSubscription, OrdersChange>,
        IActiveOrdersDraleliaUpdatesListenerProcessor
    {
        /// <summary>
        /// Pairs the subscription factory with the regular orders subscription manager.
        /// </summary>
        readonly ISubscriptionFactory _subscriptionFactory;
        readonly IOrdersSubscriptionManager _ordersSubscriptionManager;
    
        public ActiveOrdersDraleliaUpdatesListenerProcessor(ITimeSpanProvider timeSpanProvider, IDraleliaUndeliveredUpdatesHandler draleliaUndeliveredUpdatesHandler, ITaskFactory taskFactory,
            ISubscriptionFactory subscriptionFactory, IOrdersSubscriptionManager ordersSubscriptionManager)
            : base(timeSpanProvider, draleliaUndeliveredUpdatesHandler, taskFactory)
        {
            _subscriptionFactory = subscriptionFactory;
            _ordersSubscriptionManager = ordersSubscriptionManager;
        }

        /// <summary>
        /// Each call asks the factory for a new subscription bound to the regular orders manager.
        /// </summary>
        protected override IActiveOrdersSubscription CreateSubscription()
        {
            return _subscriptionFactory.Create(_ordersSubscriptionManager);
        }

        /// <summary>
        /// The base works with string IDs, so the order ID is converted with ToString, unlike the
        /// DMA processor, which returns the client order ID as it is.
        /// </summary>
        protected override string GetId(OrdersChange change)
        {
            return change.OrderId.ToString();
        }

        protected override int GetTradingAccountId(OrdersChange change)
        {
            return change.TradingAccountId;
        }
}
}
