using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Interfaces.Plugins;
using FenvaRex.Domain.Interfaces.SubscriptionsManagers;
using FenvaRex.Domain.Models.Subscriptions.Interfaces;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Domain.Processors.Interfaces;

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
    }
}
