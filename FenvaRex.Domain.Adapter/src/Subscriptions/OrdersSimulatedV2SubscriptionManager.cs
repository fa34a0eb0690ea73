/*
 * Links simulated V2 order subscriptions to a streamed table opened for the current trading
 * account's client account. Each streamed DTO goes to the inherited ValueUpdated, tagged with the
 * subscription that opened the table. The derived change then reaches AssignValue, which passes it
 * straight to the entity. Unlike the plain orders manager, this class never writes to LastValues
 * and pushes nothing on subscribe, so a subscriber sees only changes that arrive after it joins.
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
    /// <summary>
    ///     Simulated version of the OrdersV2SubscriptionManager
    /// </summary>
    [SingleInstanceIoCRegistration(false)]
    public class OrdersSimulatedV2SubscriptionManager : SubscriptionManagerWithSnapshotsBase<
            IOrdersSimulatedV2Subscription, OrderSimulatedV2DTO
            , OrderSimulatedV2Change>,
        IOrdersSimulatedV2SubscriptionManager
    {
        /// <summary>
        /// Builds the table data from a client account id and the callback that receives each DTO.
        /// </summary>
        private readonly IOrdersSimulatedV2LsTableSubscriptionDataFactory _ordersSimulatedV2LsTableSubscriptionDataFactory;
        /// <summary>
        /// The same repository is also passed to the base; this copy is read each time a table is
        /// created.
        /// </summary>
        private readonly IUserRepository _userRepository;

        public OrdersSimulatedV2SubscriptionManager(
            IStreamingClient streamingClient,
            IMapper mapper,
            ITimeSpanProvider timeSpanProvider,
            ITaskFactory taskFactory,
            IMockApiAndLsService mockApiAndLsService,
            Lazy<IMockServerEndpoint> mockServerEndpoint,
            ISnapshotContainerFactory snapshotContainerFactory,
            IOrdersSimulatedV2LsTableSubscriptionDataFactory ordersSimulatedV2LsTableSubscriptionDataFactory,
            IUserRepository userRepository)
            : base(streamingClient, mapper, timeSpanProvider, taskFactory, mockApiAndLsService, mockServerEndpoint, snapshotContainerFactory, userRepository)
        {
            _ordersSimulatedV2LsTableSubscriptionDataFactory = ordersSimulatedV2LsTableSubscriptionDataFactory;
            _userRepository = userRepository;
        }

        /// <summary>
        /// The client account id is read once, when the table data is built, so the stream belongs
        /// to whichever account was current at that moment. The lambda captures the subscription so
        /// every DTO on this table is routed back to it.
        /// </summary>
        protected override ILsTableSubscriptionData CreateLsTableSubscriptionData(IOrdersSimulatedV2Subscription subscription) =>
            _ordersSimulatedV2LsTableSubscriptionDataFactory.Create(_userRepository.GetUser().CurrentTradingAccount.ClientAccountId,
                dto => ValueUpdated(subscription, dto));

        /// <summary>
        /// One stream carries every item, so every kept snapshot starts expiring.
        /// </summary>
        protected override int[] GetUnsubscribingIds(IOrdersSimulatedV2Subscription entity) => LastValues.Select(pair => pair.Key).ToArray();

        /// <summary>
        /// Left empty on purpose: no stored state is replayed to a new subscriber.
        /// </summary>
        protected override void SetInitialValueFromSnapshot(IOrdersSimulatedV2Subscription entity)
        {
        }
        protected override void AssignValue(IOrdersSimulatedV2Subscription entity, OrderSimulatedV2Change valueChange)
        {
            // Forwarded without being stored, so later subscribers get no copy of this change.
            entity.InvokeValueChange(valueChange);
        }
    }
}
