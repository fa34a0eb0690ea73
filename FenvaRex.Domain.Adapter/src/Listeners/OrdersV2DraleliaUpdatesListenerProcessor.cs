/*
 * Processes streamed V2 order changes. The subscription comes from the subscription factory bound
 * to the orders V2 subscription manager, and each change is keyed by its order id. Delivered
 * batches are reported with the changes themselves rather than with trading account ids.
 * Undelivered data always maps to the orders page alone.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Interfaces.SubscriptionsManagers;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Subscriptions.Interfaces;
using FenvaRex.Domain.Listeners.Interfaces;
using FenvaRex.Domain.Processors.Interfaces;
using FenvaRex.Domain.Services.Interfaces;

namespace FenvaRex.Domain.Adapter.Listeners
{
    /// <summary>
    /// Handles streamed V2 order updates as OrderV2Change items, in the form of the positions V2
    /// processor.
    /// </summary>
    public class OrdersV2DraleliaUpdatesListenerProcessor :
        DraleliaUpdatesListenerProcessor<IOrdersV2Subscription, OrderV2Change>, IOrdersV2DraleliaUpdatesListenerProcessor
    {
        private readonly ISubscriptionFactory _subscriptionFactory;
        /// <summary>
        /// Used in two places: the factory binds new subscriptions to it, and AddChangesListener
        /// calls it directly to subscribe a kept subscription again.
        /// </summary>
        private readonly IOrdersV2SubscriptionManager _ordersV2SubscriptionManager;

        public OrdersV2DraleliaUpdatesListenerProcessor(ITimeSpanProvider timeSpanProvider, IDraleliaUndeliveredUpdatesHandler draleliaUndeliveredUpdatesHandler, ITaskFactory taskFactory,
            ISubscriptionFactory subscriptionFactory, IOrdersV2SubscriptionManager ordersV2SubscriptionManager)
            : base(timeSpanProvider, draleliaUndeliveredUpdatesHandler, taskFactory)
        {
            _subscriptionFactory = subscriptionFactory;
            _ordersV2SubscriptionManager = ordersV2SubscriptionManager;
        }

        /// <summary>
        /// Each call makes a new subscription bound to the same manager.
        /// </summary>
        protected override IOrdersV2Subscription CreateSubscription() => _subscriptionFactory.Create(_ordersV2SubscriptionManager);

        /// <summary>
        /// A listener added again (the log-in's, an account switch's) hands the kept subscription to the manager, which
        /// moves it to the current account's stream.
        /// </summary>
        public override void AddChangesListener(IDraleliaChangeListener listener)
        {
            // Captured before the base call, so the subscription that existed beforehand is the
            // one subscribed again. On a first add it is null and the manager is not called.
            var kept = Subscription;
            base.AddChangesListener(listener);
            if (kept != null)
                _ordersV2SubscriptionManager.Subscribe(kept);
        }

        /// <summary>
        /// The string form of the order id is the change key; for example, order 1042 gives "1042".
        /// </summary>
        protected override string GetId(OrderV2Change change) => change.OrderId.ToString();

        /// <summary>
        /// Passes the whole batch, unlike the V1 base, which reports a list of distinct trading
        /// account ids.
        /// </summary>
        protected override IDraleliaUpdatesDeliveredParams GetDraleliaUpdatesDeliveredParameter(List<OrderV2Change> changes) =>
            new DraleliaUpdatesDeliveredParamsV2<OrderV2Change>(changes);

        /// <summary>
        /// The undelivered data is not read, so every case, V1 data included, maps to a V2
        /// parameter naming only the orders page.
        /// </summary>
        protected override IDraleliaUpdatesUndeliveredParameter GetDraleliaUpdatesUndeliveredParameter(IDraleliaUndeliveredOrderData parameter) =>
            new DraleliaUpdatesUndeliveredParameterV2(DraleliaUpdateAffectedPages.Orders);

        /// <summary>
        /// No setup, clearing or refresh work is done for this processor.
        /// </summary>
        protected override Task InitializeSafe() => Task.CompletedTask;

        protected override Task ClearSafe() => Task.CompletedTask;

        protected override Task RefreshSafe() => Task.CompletedTask;
    }
}
