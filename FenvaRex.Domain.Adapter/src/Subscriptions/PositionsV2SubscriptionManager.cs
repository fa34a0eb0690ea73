/*
 * Feeds the V2 positions subscription from a table opened for the current client account, on a
 * base class that also keeps snapshots in LastValues. CreateLsTableSubscriptionData builds the
 * table data from the account id and a callback that passes each PositionV2DTO with the
 * subscription to ValueUpdated. GetUnsubscribingIds returns every key held in LastValues.
 * SetInitialValueFromSnapshot does nothing, and AssignValue forwards each PositionV2Change to the
 * model without writing to LastValues.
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
    /// Streams V2 positions, seeding the model from a snapshot and then applying each
    /// PositionV2Change built from PositionV2DTO data.
    /// </summary>
    [SingleInstanceIoCRegistration(false)]
    public class PositionsV2SubscriptionManager : SubscriptionManagerWithSnapshotsBase<IPositionsV2Subscription,
            PositionV2DTO, PositionV2Change>,
        IPositionsV2SubscriptionManager
    {
        /// <summary>
        /// Creates the positions table data for one client account, with a callback for each
        /// streamed DTO.
        /// </summary>
        private readonly IPositionsV2LsTableSubscriptionDataFactory _positionsV2LsTableSubscriptionDataFactory;

        /// <summary>
        /// Shared with the base constructor; read here only to get the current trading account's
        /// client account id.
        /// </summary>
        private readonly IUserRepository _userRepository;

        /// <summary>
        /// Unlike the plain managers, this one also passes a snapshot container factory to the base
        /// class, which is what provides LastValues.
        /// </summary>
        public PositionsV2SubscriptionManager(
            IStreamingClient streamingClient,
            IMapper mapper,
            ITimeSpanProvider timeSpanProvider,
            ITaskFactory taskFactory,
            IMockApiAndLsService mockApiAndLsService,
            Lazy<IMockServerEndpoint> mockServerEndpoint,
            ISnapshotContainerFactory snapshotContainerFactory,
            IPositionsV2LsTableSubscriptionDataFactory positionsV2LsTableSubscriptionDataFactory,
            IUserRepository userRepository)
            : base(streamingClient, mapper, timeSpanProvider, taskFactory, mockApiAndLsService, mockServerEndpoint, snapshotContainerFactory, userRepository)
        {
            _positionsV2LsTableSubscriptionDataFactory = positionsV2LsTableSubscriptionDataFactory;
            _userRepository = userRepository;
        }

        /// <summary>
        /// The account id is captured when the table data is built, so later account switches do
        /// not redirect this table. A user with a current trading account is required here. Each
        /// DTO is routed to ValueUpdated with the captured positions subscription.
        /// </summary>
        protected override ILsTableSubscriptionData CreateLsTableSubscriptionData(IPositionsV2Subscription subscription) =>
            _positionsV2LsTableSubscriptionDataFactory.Create(_userRepository.GetUser().CurrentTradingAccount.ClientAccountId,
                dto => ValueUpdated(subscription, dto));

        /// <summary>
        /// One stream carries every item, so every kept snapshot starts expiring.
        /// </summary>
        protected override int[] GetUnsubscribingIds(IPositionsV2Subscription entity) => LastValues.Select(pair => pair.Key).ToArray();

        /// <summary>
        /// Runs once with the snapshot, so later position changes update known positions.
        /// </summary>
        protected override void SetInitialValueFromSnapshot(IPositionsV2Subscription entity)
        {
        }

        /// <summary>
        /// Applies one streamed position change after the snapshot state has been set.
        /// </summary>
        protected override void AssignValue(IPositionsV2Subscription entity, PositionV2Change valueChange)
        {
            // LastValues is not updated here, so GetUnsubscribingIds only sees keys that the base
            // class itself stored.
            entity.InvokeValueChange(valueChange);
        }
    }
}
