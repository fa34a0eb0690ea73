/*
 * Manages ITradesV2Subscription entities on trade streams opened for the current user's client
 * account. Each streamed TradeV2DTO is mapped to a TradeV2Change, and only its ClosePrice is
 * copied onto every entity sharing the stream. A new subscriber is seeded with ClosePrice and
 * UpdatedDate from a fresh snapshot for the same trade order, provided that snapshot is no older
 * than the entity.
 */
using FenvaRex.Domain.Adapter.Subscriptions.Base;
using FenvaRex.Domain.ChangesNotifications;
using SOLRIRO.FenvaRex.Common;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Interfaces.SubscriptionsManagers;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
using FenvaRex.Domain.Models.Subscriptions.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using SOLRIRO.FenvaRex.Endpoints.Mocks;
using SOLRIRO.FenvaRex.Services.Dralelia.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.Factories.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.Interfaces;
using Mapster;
using MapsterMapper;
using System;
using System.Linq;
using FenvaRex.Domain.Adapter.Factories.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData.Interfaces;
using SOLRIRO.Mocks.AppIntegration.Services.Interfaces;

namespace FenvaRex.Domain.Adapter.Subscriptions
{
    [SingleInstanceIoCRegistration(false)]
    public class TradesV2SubscriptionManager : SubscriptionManagerWithSnapshotsBase<ITradesV2Subscription, TradeV2DTO, TradeV2Change>, ITradesV2SubscriptionManager
    {
        private readonly ITradesV2LsTableSubscriptionDataFactory _tradesV2LsTableSubscriptionDataFactory;
        /// <summary>
        /// Kept here as well because the base's copy is private.
        /// </summary>
        private readonly IUserRepository _userRepository;

        public TradesV2SubscriptionManager(
            IStreamingClient streamingClient,
            IMapper mapper,
            ITimeSpanProvider timeSpanProvider,
            ITaskFactory taskFactory,
            IMockApiAndLsService mockApiAndLsService,
            Lazy<IMockServerEndpoint> mockServerEndpoint,
            ISnapshotContainerFactory snapshotContainerFactory,
            ITradesV2LsTableSubscriptionDataFactory tradesV2LsTableSubscriptionDataFactory,
            IUserRepository userRepository)
            : base(streamingClient, mapper, timeSpanProvider, taskFactory, mockApiAndLsService, mockServerEndpoint, snapshotContainerFactory, userRepository)
        {
            _tradesV2LsTableSubscriptionDataFactory = tradesV2LsTableSubscriptionDataFactory;
            _userRepository = userRepository;
        }

        /// <summary>
        /// The account id is read when the stream is created, so streams recreated after a cleanup
        /// use whichever account is current then. The callback captures the creating entity, and
        /// ValueUpdated ignores updates once that entity's stream is no longer registered.
        /// </summary>
        protected override ILsTableSubscriptionData CreateLsTableSubscriptionData(ITradesV2Subscription subscription) =>
            _tradesV2LsTableSubscriptionDataFactory.Create(_userRepository.GetUser().CurrentTradingAccount.ClientAccountId,
                dto => ValueUpdated(subscription, dto));

        /// <summary>
        /// One stream carries every item, so every kept snapshot starts expiring.
        /// </summary>
        protected override int[] GetUnsubscribingIds(ITradesV2Subscription entity) => LastValues.Select(pair => pair.Key).ToArray();

        protected override void SetInitialValueFromSnapshot(ITradesV2Subscription entity)
        {
            // For example, with TradeOrderId 7 and an entity UpdatedDate of 10:00, a snapshot for
            // order 7 dated 10:05 or exactly 10:00 is accepted, while one dated 09:55 is not. This
            // way an entity is never moved back in time.
            var snapshotValue = LastValues.FindFreshValueOrDefault(x => x.TradeOrderId == entity.TradeOrderId && x.UpdatedDate >= entity.UpdatedDate);
            // Null means no fresh snapshot matched, so the entity keeps its own price and date.
            if (snapshotValue != null)
            {
                entity.ClosePrice = snapshotValue.ClosePrice;
                entity.UpdatedDate = snapshotValue.UpdatedDate;
            }
        }

        protected override void AssignValue(ITradesV2Subscription entity, TradeV2Change valueChange)
        {
            // Stream updates leave UpdatedDate unchanged, so later snapshot checks compare against
            // the date set at subscribe time or by a snapshot.
            entity.ClosePrice = valueChange.ClosePrice;
        }
    }
}
