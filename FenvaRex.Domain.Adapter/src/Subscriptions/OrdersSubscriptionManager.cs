/*
 * Streams active orders for the current trading account's client account and remembers the latest
 * change per order id in LastValues. A subscription that joins later is first replayed every
 * remembered order, then receives live changes as AssignValue both records and forwards them.
 * Since one stream carries all orders, unsubscribing hands every remembered order id to the base
 * for expiry rather than a single id.
 */
using System.Reactive.Concurrency;
using System.Reactive.Disposables;
using FenvaRex.Domain.Adapter.Subscriptions.Base;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Interfaces.SubscriptionsManagers;
using FenvaRex.Domain.Models.Subscriptions.Interfaces;
using FenvaRex.Domain.Repositories;
using FenvaRex.Domain.Repositories.Interfaces;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Services.Dralelia.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.Factories.Interfaces;
using System;
using System.Linq;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Domain.Adapter.Factories.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData.Interfaces;
using SOLRIRO.FenvaRex.Endpoints.Mocks;
using SOLRIRO.Mocks.AppIntegration.Services.Interfaces;
using MapsterMapper;

namespace FenvaRex.Domain.Adapter.Subscriptions
{
    [SingleInstanceIoCRegistration(false)]
    public class OrdersSubscriptionManager : SubscriptionManagerWithSnapshotsBase<IActiveOrdersSubscription, OrderDTO
            , OrdersChange>,
        IOrdersSubscriptionManager
    {
        private readonly IOrdersLsTableSubscriptionDataFactory _ordersLsTableSubscriptionDataFactory;

        private readonly IUserRepository _userRepository;

        /// <summary>
        /// The user repository goes both to the base and to a field here, where it supplies the
        /// client account when the table is built.
        /// </summary>
        public OrdersSubscriptionManager(
            IStreamingClient streamingClient,
            IMapper mapper,
            ITimeSpanProvider timeSpanProvider,
            ITaskFactory taskFactory,
            IMockApiAndLsService mockApiAndLsService,
            Lazy<IMockServerEndpoint> mockServerEndpoint,
            ISnapshotContainerFactory snapshotContainerFactory,
            IOrdersLsTableSubscriptionDataFactory ordersLsTableSubscriptionDataFactory,
            IUserRepository userRepository)
            : base(streamingClient, mapper, timeSpanProvider, taskFactory, mockApiAndLsService, mockServerEndpoint, snapshotContainerFactory, userRepository)
        {
            _ordersLsTableSubscriptionDataFactory = ordersLsTableSubscriptionDataFactory;
            _userRepository = userRepository;
        }

        /// <summary>
        /// Account id taken at creation time; the callback ties incoming DTOs to this subscription.
        /// </summary>
        protected override ILsTableSubscriptionData CreateLsTableSubscriptionData(IActiveOrdersSubscription subscription) =>
            _ordersLsTableSubscriptionDataFactory.Create(_userRepository.GetUser().CurrentTradingAccount.ClientAccountId,
                dto => ValueUpdated(subscription, dto));

        /// <summary>
        /// One stream carries every order, so every kept order snapshot starts expiring.
        /// </summary>
        protected override int[] GetUnsubscribingIds(IActiveOrdersSubscription entity) => LastValues.Select(pair => pair.Key).ToArray();

        protected override void SetInitialValueFromSnapshot(IActiveOrdersSubscription entity)
        {
            // Replays one change per known order in dictionary enumeration order. For example, if
            // orders 7 and 9 have changed before, the new entity receives exactly two changes.
            // With an empty LastValues nothing is pushed.
            foreach (var snapshot in LastValues)
                entity.InvokeValueChange(snapshot.Value);
        }

        protected override void AssignValue(IActiveOrdersSubscription entity, OrdersChange valueChange)
        {
            // Keyed by order id, so a second change for order 7 replaces the first. The value is
            // stored before the entity is notified, so it is kept even if the notification throws.
            LastValues[valueChange.OrderId] = valueChange;
            entity.InvokeValueChange(valueChange);
        }
    }
}
