using System.Reactive.Concurrency;
using System.Reactive.Disposables;
using FenvaRex.Domain.Adapter.Subscriptions.Base;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Interfaces.SubscriptionsManagers;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories;
using FenvaRex.Domain.Repositories.Interfaces;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Services.Dralelia.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.Factories.Interfaces;
using System;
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
    /// Streams prices into the IMarket model, seeding it from a snapshot and then applying each
    /// PriceChange; it holds no user repository.
    /// </summary>
    [SingleInstanceIoCRegistration(false)]
    public class PriceChangesSubscriptionManager : SubscriptionManagerWithSnapshotsBase<IMarket, PriceDTO
            , PriceChange>,
        IPriceChangesSubscriptionManager
    {
        private readonly IPriceLsTableSubscriptionDataFactory _priceLsTableSubscriptionDataFactory;

        public PriceChangesSubscriptionManager(
            IStreamingClient streamingClient,
            IMapper mapper,
            ITimeSpanProvider timeSpanProvider,
            ITaskFactory taskFactory,
            IMockApiAndLsService mockApiAndLsService,
            Lazy<IMockServerEndpoint> mockServerEndpoint,
            ISnapshotContainerFactory snapshotContainerFactory,
            IPriceLsTableSubscriptionDataFactory priceLsTableSubscriptionDataFactory)
            : base(streamingClient, mapper, timeSpanProvider, taskFactory, mockApiAndLsService, mockServerEndpoint, snapshotContainerFactory)
        {
            _priceLsTableSubscriptionDataFactory = priceLsTableSubscriptionDataFactory;
        }

        protected override ILsTableSubscriptionData CreateLsTableSubscriptionData(IMarket subscription) =>
            _priceLsTableSubscriptionDataFactory.Create(subscription.Id, dto => ValueUpdated(subscription, dto));

        protected override int[] GetUnsubscribingIds(IMarket entity) => new[] { entity.Id };



        /// <summary>
        /// Runs once with the snapshot price, so the market has a value before the first live
        /// change; only a snapshot not older than the market's own last price is applied, as for the
        /// margin and trade snapshots.
        /// </summary>
        protected override void SetInitialValueFromSnapshot(IMarket entity)
        {
            if (LastValues.TryGetValue(entity.Id, out var snapshot) && snapshot.TickDate >= entity.LastValue?.TickDate)
                entity.InvokeValueChange(snapshot);
        }

        /// <summary>
        /// Applies one streamed price change to the market after the snapshot has been applied.
        /// </summary>
        /// <summary>
        /// The change is kept as the market's snapshot, for markets subscribing later.
        /// </summary>
        protected override void AssignValue(IMarket entity, PriceChange valueChange)
        {
            LastValues[entity.Id] = valueChange;
            entity.InvokeValueChange(valueChange);
        }
    }
}
