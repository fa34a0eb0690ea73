/*
 * Streams V2 orders for the current trading account's client account, forwarding each change to
 * the subscription without storing it. Subscribe is overridden so that the stream follows account
 * switches. If the subscription's kept table data belongs to another client account, every
 * subscription is dropped first and a fresh table is opened for the current account. A repeat
 * subscribe on the same account is ignored. Nothing is replayed on subscribe, so an entity sees
 * only changes streamed after it joins.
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
    public class OrdersV2SubscriptionManager : SubscriptionManagerWithSnapshotsBase<IOrdersV2Subscription, OrderV2DTO
            , OrderV2Change>,
        IOrdersV2SubscriptionManager
    {
        private readonly IOrdersV2LsTableSubscriptionDataFactory _ordersV2LsTableSubscriptionDataFactory;
        private readonly IUserRepository _userRepository;

        public OrdersV2SubscriptionManager(
            IStreamingClient streamingClient,
            IMapper mapper,
            ITimeSpanProvider timeSpanProvider,
            ITaskFactory taskFactory,
            IMockApiAndLsService mockApiAndLsService,
            Lazy<IMockServerEndpoint> mockServerEndpoint,
            ISnapshotContainerFactory snapshotContainerFactory,
            IOrdersV2LsTableSubscriptionDataFactory ordersV2LsTableSubscriptionDataFactory,
            IUserRepository userRepository)
            : base(streamingClient, mapper, timeSpanProvider, taskFactory, mockApiAndLsService, mockServerEndpoint, snapshotContainerFactory, userRepository)
        {
            _ordersV2LsTableSubscriptionDataFactory = ordersV2LsTableSubscriptionDataFactory;
            _userRepository = userRepository;
        }

        /// <summary>
        /// The stream follows the current account: one kept for another account is dropped first, and a subscription
        /// already on the current account's stream stays as it is.
        /// </summary>
        public override void Subscribe(IOrdersV2Subscription entity)
        {
            // The kept table data must implement IClientAccountLsTableSubscriptionData, or the
            // cast throws. When the lookup fails, kept is null, so the else branch yields false
            // and the call falls through to the base. Example: the kept table is for account A and
            // the user is now on B, so UnsubscribeAll runs and the base opens a new table for B.
            if (Subscriptions.TryGetValue(entity, out var kept)
                && ((IClientAccountLsTableSubscriptionData)kept.LSTableSubscriptionData).ClientAccountId != _userRepository.GetUser().CurrentTradingAccount.ClientAccountId)
                UnsubscribeAll();
            else if (kept?.SubscribedEntities.Contains(entity) == true)
                return;
            // Reached with no kept entry, after UnsubscribeAll, or when the entity is not yet
            // among the kept entry's subscribed entities.
            base.Subscribe(entity);
        }

        /// <summary>
        /// Reads the current account again, so after the switch above the new table is for the new
        /// account.
        /// </summary>
        protected override ILsTableSubscriptionData CreateLsTableSubscriptionData(IOrdersV2Subscription subscription) =>
            _ordersV2LsTableSubscriptionDataFactory.Create(_userRepository.GetUser().CurrentTradingAccount.ClientAccountId,
                dto => ValueUpdated(subscription, dto));

        /// <summary>
        /// One stream carries every item, so every kept snapshot starts expiring.
        /// </summary>
        protected override int[] GetUnsubscribingIds(IOrdersV2Subscription entity) => LastValues.Select(pair => pair.Key).ToArray();

        /// <summary>
        /// Intentionally empty; no initial value is pushed.
        /// </summary>
        protected override void SetInitialValueFromSnapshot(IOrdersV2Subscription entity)
        {
        }

        protected override void AssignValue(IOrdersV2Subscription entity, OrderV2Change valueChange)
        {
            // Not written to LastValues, so there is nothing to replay to later subscribers.
            entity.InvokeValueChange(valueChange);
        }
    }
}
