/*
 * Feeds the price alerts aggregate from a table opened for the current client account, on the base
 * class that keeps snapshots in LastValues. CreateLsTableSubscriptionData builds the table data
 * from the account id and a callback that sends each PriceAlertDTO with the aggregate to
 * ValueUpdated. GetUnsubscribingIds returns every key in LastValues, and
 * SetInitialValueFromSnapshot is empty. AssignValue does not change the aggregate directly; it
 * passes each AlertStateChange to the aggregate's PriceAlertSubscription.
 */
using System.Reactive.Concurrency;
using System.Reactive.Disposables;
using FenvaRex.Domain.Adapter.Subscriptions.Base;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Interfaces.SubscriptionsManagers;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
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
    /// Streams price alert state into the alerts aggregate, seeding it from a snapshot and then
    /// applying each AlertStateChange.
    /// </summary>
    [SingleInstanceIoCRegistration(false)]
    public class PriceAlertSubscriptionManager : SubscriptionManagerWithSnapshotsBase<IPriceAlertsAggregate,
            PriceAlertDTO
            , AlertStateChange>,
        IPriceAlertSubscriptionManager
    {
        /// <summary>
        /// Creates the price alerts table data from an account id and a callback for each incoming
        /// DTO.
        /// </summary>
        private readonly IPriceAlertsLsTableSubscriptionDataFactory _priceAlertsLsTableSubscriptionDataFactory;
        /// <summary>
        /// The same instance is given to the base; used here to read the current client account id
        /// when table data is built.
        /// </summary>
        private readonly IUserRepository _userRepository;

        /// <summary>
        /// The snapshot container factory goes only to the base class, which keeps the LastValues
        /// that GetUnsubscribingIds reads.
        /// </summary>
        public PriceAlertSubscriptionManager(
            IStreamingClient streamingClient,
            IMapper mapper,
            ITimeSpanProvider timeSpanProvider,
            ITaskFactory taskFactory,
            IMockApiAndLsService mockApiAndLsService,
            Lazy<IMockServerEndpoint> mockServerEndpoint,
            ISnapshotContainerFactory snapshotContainerFactory,
            IPriceAlertsLsTableSubscriptionDataFactory priceAlertsLsTableSubscriptionDataFactory,
            IUserRepository userRepository)
            : base(streamingClient, mapper, timeSpanProvider, taskFactory, mockApiAndLsService, mockServerEndpoint, snapshotContainerFactory, userRepository)
        {
            _priceAlertsLsTableSubscriptionDataFactory = priceAlertsLsTableSubscriptionDataFactory;
            _userRepository = userRepository;
        }

        /// <summary>
        /// The account id is taken once, when the table data is created, so that table stays on its
        /// original account. This requires a user with a current trading account. The lambda
        /// captures the aggregate, so each DTO is paired with it in ValueUpdated.
        /// </summary>
        protected override ILsTableSubscriptionData CreateLsTableSubscriptionData(IPriceAlertsAggregate subscription) =>
            _priceAlertsLsTableSubscriptionDataFactory.Create(_userRepository.GetUser().CurrentTradingAccount.ClientAccountId,
                dto => ValueUpdated(subscription, dto));

        /// <summary>
        /// One stream carries every item, so every kept snapshot starts expiring.
        /// </summary>
        protected override int[] GetUnsubscribingIds(IPriceAlertsAggregate entity) => LastValues.Select(pair => pair.Key).ToArray();

        /// <summary>
        /// Runs once with the snapshot, before any alert state change reaches the aggregate.
        /// </summary>
        protected override void SetInitialValueFromSnapshot(IPriceAlertsAggregate entity)
        {
        }

        /// <summary>
        /// Applies one streamed alert state change to the aggregate that holds all the alerts.
        /// </summary>
        protected override void AssignValue(IPriceAlertsAggregate entity, AlertStateChange valueChange)
        {
            // The change goes to the aggregate's PriceAlertSubscription member rather than to the
            // aggregate itself, and LastValues is left unchanged.
            entity.PriceAlertSubscription.InvokeValueChange(valueChange);
        }
    }
}
