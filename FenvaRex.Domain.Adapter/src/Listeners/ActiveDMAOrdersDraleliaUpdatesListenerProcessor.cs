/*
 * Specializes the shared active-orders listener base for DMA orders. The constructor passes the
 * time-span provider, undelivered-updates handler and task factory to the base. It keeps the
 * subscription factory and DMA orders subscription manager for itself. The base reads each
 * DMAOrdersChange through three overrides here: one creates a subscription, and the other two
 * return the change's string ID and its trading account ID.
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
    /// Specializes the shared base for DMA order subscriptions and DMAOrdersChange notifications.
    /// </summary>
    public class ActiveDMAOrdersDraleliaUpdatesListenerProcessor : 
        ActiveOrdersDraleliaUpdatesListenerProcessorBase<IActiveDMAOrdersSubscription, DMAOrdersChange>,
        IActiveDMAOrdersDraleliaUpdatesListenerProcessor
    {
        /// <summary>
        /// Keeps its own subscription factory and the DMA-specific subscription manager.
        /// </summary>
        readonly ISubscriptionFactory _subscriptionFactory;
        readonly IDMAOrdersSubscriptionManager _dmaOrdersSubscriptionManager;
    
        public ActiveDMAOrdersDraleliaUpdatesListenerProcessor(ITimeSpanProvider timeSpanProvider, IDraleliaUndeliveredUpdatesHandler draleliaUndeliveredUpdatesHandler, ITaskFactory taskFactory,
            ISubscriptionFactory subscriptionFactory, IDMAOrdersSubscriptionManager dmaOrdersSubscriptionManager)
            : base(timeSpanProvider, draleliaUndeliveredUpdatesHandler, taskFactory)
        {
            _subscriptionFactory = subscriptionFactory;
            _dmaOrdersSubscriptionManager = dmaOrdersSubscriptionManager;
        }

        /// <summary>
        /// Each call asks the factory for a subscription bound to the DMA orders manager given at
        /// construction, not to the regular orders manager.
        /// </summary>
        protected override IActiveDMAOrdersSubscription CreateSubscription()
        {
            return _subscriptionFactory.Create(_dmaOrdersSubscriptionManager);
        }

        /// <summary>
        /// A DMA change is keyed by its client order ID, which is already a string and is returned
        /// unconverted.
        /// </summary>
        protected override string GetId(DMAOrdersChange change)
        {
            return change.ClientOrderId;
        }

        protected override int GetTradingAccountId(DMAOrdersChange change)
        {
            return change.TradingAccountId;
        }
}
}
