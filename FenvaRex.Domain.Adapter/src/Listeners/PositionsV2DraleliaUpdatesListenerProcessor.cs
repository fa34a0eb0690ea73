/*
 * Supplies the position-specific hooks for a generic base listener processor that handles
 * PositionV2Change updates. The hooks say how to create the subscription, how to key a single
 * change, and how to wrap delivered and undelivered update notifications. They are protected
 * overrides meant for the base class. The initialize, clear and refresh hooks complete at once, so
 * this type keeps no state beyond its two injected dependencies.
 */
using FenvaRex.Domain.Adapter.Common;
using FenvaRex.Domain.Adapter.Pools.Transactions;
using FenvaRex.Domain.Adapter.Pools.Transactions.Interfaces;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Subscriptions.Interfaces;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Domain.Processors.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using FenvaRex.Domain.Interfaces.SubscriptionsManagers;

namespace FenvaRex.Domain.Adapter.Listeners
{
    /// <summary>
    /// Handles streamed V2 position updates as PositionV2Change items, building on the shared
    /// Dralelia listener processor base.
    /// </summary>
    public class PositionsV2DraleliaUpdatesListenerProcessor :
        DraleliaUpdatesListenerProcessor<IPositionsV2Subscription, PositionV2Change>, IPositionsV2DraleliaUpdatesListenerProcessor
    {
        /// <summary>
        /// Both fields are set once by the constructor and used only in CreateSubscription.
        /// </summary>
        private readonly ISubscriptionFactory _subscriptionFactory;
        private readonly IPositionsV2SubscriptionManager _positionsV2SubscriptionManager;

    
        public PositionsV2DraleliaUpdatesListenerProcessor(ITimeSpanProvider timeSpanProvider, IDraleliaUndeliveredUpdatesHandler draleliaUndeliveredUpdatesHandler, ITaskFactory taskFactory,
            ISubscriptionFactory subscriptionFactory, IPositionsV2SubscriptionManager positionsV2SubscriptionManager)
            : base(timeSpanProvider, draleliaUndeliveredUpdatesHandler, taskFactory)
        {
            _subscriptionFactory = subscriptionFactory;
            _positionsV2SubscriptionManager = positionsV2SubscriptionManager;
        }

        /// <summary>
        /// Each call asks the factory for a new subscription bound to the injected V2 positions
        /// manager; nothing is cached here.
        /// </summary>
        protected override IPositionsV2Subscription CreateSubscription()
        {
            return _subscriptionFactory.Create(_positionsV2SubscriptionManager);
        }

        /// <summary>
        /// The key is the position id as text; for example, PositionId 42 gives "42".
        /// </summary>
        protected override string GetId(PositionV2Change change)
        {
            return change.PositionId.ToString();
        }

        /// <summary>
        /// Wraps the whole batch, as received, in the V2 delivered-parameter type.
        /// </summary>
        protected override IDraleliaUpdatesDeliveredParams GetDraleliaUpdatesDeliveredParameter(List<PositionV2Change> changes)
        {
            return new DraleliaUpdatesDeliveredParamsV2<PositionV2Change>(changes);
        }

        /// <summary>
        /// The incoming order data is ignored: every undelivered case maps to the Positions page.
        /// </summary>
        protected override IDraleliaUpdatesUndeliveredParameter GetDraleliaUpdatesUndeliveredParameter(IDraleliaUndeliveredOrderData parameter)
        {
            return new DraleliaUpdatesUndeliveredParameterV2(DraleliaUpdateAffectedPages.Positions);
        }

        /// <summary>
        /// The three lifecycle hooks return completed tasks, so initialize, clear and refresh add
        /// no work for positions.
        /// </summary>
        protected override Task InitializeSafe()
        {
            return Task.CompletedTask;
        }

        protected override Task ClearSafe()
        {
            return Task.CompletedTask;
        }

        protected override Task RefreshSafe()
        {
            return Task.CompletedTask;
        }
}
}
