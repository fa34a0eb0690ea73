using System.Collections.Concurrent;
using FenvaRex.Domain.Adapter.Helpers;
using FenvaRex.Domain.Adapter.Subscriptions.Base;
using FenvaRex.Domain.ChangesNotifications;
using SOLRIRO.FenvaRex.Common;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Interfaces.SubscriptionsManagers;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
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

        protected override ILsTableSubscriptionData CreateLsTableSubscriptionData(IActiveOrdersAggregate subscription) =>
            _tradeMarginChangesLsTableSubscriptionDataFactory.Create(_userRepository.GetUser().CurrentTradingAccount.ClientAccountId,
                dto => ValueUpdated(subscription, dto));

        /// <summary>
        /// One stream carries every item, so every kept snapshot starts expiring.
        /// </summary>
        protected override int[] GetUnsubscribingIds(IActiveOrdersAggregate entity) => LastValues.Select(pair => pair.Key).ToArray();


        /// <summary>
        /// Credit used comes from the stream, while credit available is always re-read from the
        /// user repository for the same account, so both move together.
        /// </summary>
        protected override void AssignValue(IActiveOrdersAggregate entity, TradeMarginChange valueChange)
        {
            entity.TotalCreditUsed = valueChange.TotalCreditUsed;
            // This needs a repository lookup on every streamed update, and it fails if the manager
            // was built without a user repository.
            entity.TotalCreditAvailable = _userRepository.Query().GetEquityUserMarginCredit(entity.AccountId);
        }

        protected override void SetInitialValueFromSnapshot(IActiveOrdersAggregate entity)
        {
            // Only a snapshot for the same account that is not older than the entity's own update
            // time is applied. For example, an entity stamped 10:00:05 ignores a snapshot stamped
            // 10:00:03.
            var snapshotValue = LastValues.FindFreshValueOrDefault(x => x.AccountId == entity.AccountId && x.UpdatedDate >= entity.UpdatedDate);

            if (snapshotValue != null)
            {
                entity.TotalCreditUsed = snapshotValue.TotalCreditUsed;
                entity.TotalCreditAvailable = _userRepository.Query().GetEquityUserMarginCredit(entity.AccountId);
                // The entity takes the snapshot's time, so a later snapshot comparison starts from
                // that point.
                entity.UpdatedDate = snapshotValue.UpdatedDate;
            }
        }
    }
}
