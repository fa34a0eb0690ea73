/*
 * Streams margin changes for the current client account to active orders aggregates and replays
 * the changes held in LastValues to an aggregate when it subscribes. The stream is opened with the
 * client account id read from the user repository at creation time. After the streaming client
 * cleans its subscriptions, the snapshot base clears LastValues and the aggregates subscribe
 * again, so the new stream takes the account that is current then. The nested subscription type
 * gives an aggregate an event for margin changes that fires only between its subscribe and
 * unsubscribe calls.
 */
using System.Collections.Concurrent;
using FenvaRex.Domain.Adapter.Helpers;
using FenvaRex.Domain.Adapter.Subscriptions.Base;
using FenvaRex.Domain.ChangesNotifications;
using SOLRIRO.FenvaRex.Common;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Interfaces.SubscriptionsManagers;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
using FenvaRex.Domain.Models.Subscriptions.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using SOLRIRO.FenvaRex.Endpoints.Mocks;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.Enums;
using SOLRIRO.FenvaRex.Services.Dralelia.Factories.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.Interfaces;
using Mapster;
using MapsterMapper;
using Polly;
using SOLRIRO.Mocks.AppIntegration.Services.Interfaces;
using SOLRIRO.Mocks.DataProviders.Responses.Enums;
using System;
using System.Linq;
using FenvaRex.Domain.Adapter.Factories.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData.Interfaces;

namespace FenvaRex.Domain.Adapter.Subscriptions
{
    /// <summary>
    /// Manager for margin credit changes per account; uses snapshots so that an aggregate joining
    /// late still gets the latest credit used figure.
    /// </summary>
    [SingleInstanceIoCRegistration(false)]
    public class TradeMarginChangesSubscriptionManager : SubscriptionManagerWithSnapshotsBase<IActiveOrdersAggregate, TradeMarginDTO, TradeMarginChange>, ITradeMarginChangesSubscriptionManager
    {
        private readonly ITradeMarginChangesLsTableSubscriptionDataFactory _tradeMarginChangesLsTableSubscriptionDataFactory;
        /// <summary>
        /// Held here as well because the base keeps its own copy private; it is read each time a
        /// stream is created.
        /// </summary>
        private readonly IUserRepository _userRepository;

        public TradeMarginChangesSubscriptionManager(
            IStreamingClient streamingClient,
            IMapper mapper,
            ITimeSpanProvider timeSpanProvider,
            ITaskFactory taskFactory,
            IMockApiAndLsService mockApiAndLsService,
            Lazy<IMockServerEndpoint> mockServerEndpoint,
            ISnapshotContainerFactory snapshotContainerFactory,
            ITradeMarginChangesLsTableSubscriptionDataFactory tradeMarginChangesLsTableSubscriptionDataFactory,
            IUserRepository userRepository)
            : base(streamingClient, mapper, timeSpanProvider, taskFactory, mockApiAndLsService, mockServerEndpoint, snapshotContainerFactory, userRepository)
        {
            _tradeMarginChangesLsTableSubscriptionDataFactory = tradeMarginChangesLsTableSubscriptionDataFactory;
            _userRepository = userRepository;
        }

        /// <summary>
        /// Each call returns a new instance whose flag starts false, so no change is passed on
        /// until SubscribeForTradeMarginContainers is called.
        /// </summary>
        public IActiveOrdersAggregateTradeMarginSubscription CreateNewActiveOrdersAggregateTradeMarginSubscription() => new ActiveOrdersAggregateTradeMarginSubscription();

        /// <summary>
        /// An aggregate's margin changes: passed on to its handler while it is subscribed.
        /// </summary>
        private sealed class ActiveOrdersAggregateTradeMarginSubscription : IActiveOrdersAggregateTradeMarginSubscription
        {
            /// <summary>
            /// Gates InvokeSynchronousValueChanged, and only the two container methods change it.
            /// </summary>
            private bool _subscribed;

            public event EventHandler<TradeMarginChange> OnValueChanged;

            /// <summary>
            /// Raises on the caller's thread; changes that arrive while the flag is false are
            /// dropped, not queued.
            /// </summary>
            public void InvokeSynchronousValueChanged(TradeMarginChange change)
            {
                if (_subscribed)
                    OnValueChanged?.Invoke(this, change);
            }

            public void SubscribeForTradeMarginContainers() => _subscribed = true;

            public void UnsubscribeForTradeMarginContainers() => _subscribed = false;

            /// <summary>
            /// Drops every handler but leaves the flag as it was, so any later change raises
            /// nothing.
            /// </summary>
            public void Dispose() => OnValueChanged = null;
        }

        /// <summary>
        /// The account id is read once per stream creation, inside the base's lock, so the stream
        /// keeps that account until it is created again.
        /// </summary>
        protected override ILsTableSubscriptionData CreateLsTableSubscriptionData(IActiveOrdersAggregate subscription) =>
            _tradeMarginChangesLsTableSubscriptionDataFactory.Create(_userRepository.GetUser().CurrentTradingAccount.ClientAccountId,
                dto => ValueUpdated(subscription, dto));

        /// <summary>
        /// One stream carries every item, so every kept snapshot starts expiring.
        /// </summary>
        protected override int[] GetUnsubscribingIds(IActiveOrdersAggregate entity) => LastValues.Select(pair => pair.Key).ToArray();


        /// <summary>
        /// The aggregate takes each streamed margin change itself (it keeps them per position).
        /// </summary>
        protected override void AssignValue(IActiveOrdersAggregate entity, TradeMarginChange valueChange) =>
            entity.InvokeValueChange(valueChange);

        /// <summary>
        /// An aggregate that joins late gets the kept margin changes at once.
        /// </summary>
        protected override void SetInitialValueFromSnapshot(IActiveOrdersAggregate entity)
        {
            // Every held change is replayed in the container's enumeration order, with no check
            // against the aggregate's own state.
            foreach (var snapshot in LastValues)
                entity.InvokeValueChange(snapshot.Value);
        }
    }
}
