/*
 * Connects the heartbeat subscription model to a streamed table that is not tied to any account.
 * The base class gets the table data from CreateLsTableSubscriptionData, where the factory
 * receives only a callback. That callback sends each HeartbeatDTO, with the subscribing model, to
 * ValueUpdated. AssignValue then passes each HeartbeatChange to the model.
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
    /// Streams heartbeats into the heartbeat subscription model; unlike most managers here, it
    /// holds no user repository.
    /// </summary>
    [SingleInstanceIoCRegistration(false)]
    public class HeartbeatSubscriptionManager : SubscriptionManagerBase<IHeartbeatSubscription, HeartbeatDTO,
            HeartbeatChange>
        , IHeartbeatSubscriptionManager
    {
        /// <summary>
        /// Builds the heartbeat table data from a callback alone; no account id is passed.
        /// </summary>
        private readonly IHeartbeatLsTableSubscriptionDataFactory _heartbeatLsTableSubscriptionDataFactory;

        /// <summary>
        /// The base constructor here gets no user repository, unlike the account-bound managers,
        /// because nothing in this class reads the current user.
        /// </summary>
        public HeartbeatSubscriptionManager(
            IStreamingClient streamingClient,
            IMapper mapper,
            ITimeSpanProvider timeSpanProvider,
            ITaskFactory taskFactory,
            IMockApiAndLsService mockApiAndLsService,
            Lazy<IMockServerEndpoint> mockServerEndpoint,
            IHeartbeatLsTableSubscriptionDataFactory heartbeatLsTableSubscriptionDataFactory)
            : base(streamingClient, mapper, timeSpanProvider, taskFactory, mockApiAndLsService, mockServerEndpoint)
        {
            _heartbeatLsTableSubscriptionDataFactory = heartbeatLsTableSubscriptionDataFactory;
        }

        /// <summary>
        /// No user or account lookup happens here, so creating heartbeat table data does not depend
        /// on a logged-in user with a trading account. The lambda captures the subscription so each
        /// DTO reaches ValueUpdated with that model.
        /// </summary>
        protected override ILsTableSubscriptionData CreateLsTableSubscriptionData(IHeartbeatSubscription subscription) =>
            _heartbeatLsTableSubscriptionDataFactory.Create(dto => ValueUpdated(subscription, dto));

        /// <summary>
        /// Called for every heartbeat change, with the subscription model that records it.
        /// </summary>
        protected override void AssignValue(IHeartbeatSubscription entity, HeartbeatChange valueChange)
        {
            // Passes the change straight to the heartbeat model, which holds whatever state it
            // keeps.
            entity.InvokeValueChange(valueChange);
        }
    }
}
