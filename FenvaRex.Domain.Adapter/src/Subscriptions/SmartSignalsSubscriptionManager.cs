/*
 * Connects streamed signal state transitions to smart signals aggregates. The base manager keeps
 * one stream per equivalence key, and this class supplies how that stream is built and how a
 * change reaches an aggregate. Each streamed DTO enters through ValueUpdated, is mapped once to a
 * SmartSignalChange and is then raised on every aggregate that shares the stream.
 */
using System.Collections.Concurrent;
using FenvaRex.Domain.Adapter.Subscriptions.Base;
using FenvaRex.Domain.ChangesNotifications;
using SOLRIRO.FenvaRex.Common;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Interfaces.SubscriptionsManagers;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.Enums;
using SOLRIRO.FenvaRex.Services.Dralelia.Factories.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.Interfaces;
using Mapster;
using MapsterMapper;
using NLog;
using Polly;
using SOLRIRO.FenvaRex.Endpoints.Mocks;
using SOLRIRO.Mocks.AppIntegration.Services.Interfaces;
using SOLRIRO.Mocks.DataProviders.Responses.Enums;
using System;
using System.Linq;
using FenvaRex.Domain.Adapter.Factories.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData.Interfaces;

namespace FenvaRex.Domain.Adapter.Subscriptions
{
    /// <summary>
    /// Manager for smart signal updates; it keeps no snapshots, so a new subscriber joining an
    /// existing stream receives nothing until the next streamed change arrives.
    /// </summary>
    [SingleInstanceIoCRegistration(false)]
    public class SmartSignalsSubscriptionManager : SubscriptionManagerBase<ISmartSignalsAggregate, SignalStateTransitionDraleliaDTO, SmartSignalChange>, ISmartSignalsSubscriptionManager
    {
        /// <summary>
        /// Builds the streaming table data, but only when the base opens a stream for a key it does
        /// not yet hold.
        /// </summary>
        private readonly ISmartSignalsLsTableSubscriptionDataFactory _smartSignalsLsTableSubscriptionDataFactory;

        /// <summary>
        /// No user repository is passed on, so the base keeps it null, and the factory here is
        /// given only the update callback.
        /// </summary>
        public SmartSignalsSubscriptionManager(
            IStreamingClient streamingClient,
            IMapper mapper,
            ITimeSpanProvider timeSpanProvider,
            ITaskFactory taskFactory,
            IMockApiAndLsService mockApiAndLsService,
            Lazy<IMockServerEndpoint> mockServerEndpoint,
            ISmartSignalsLsTableSubscriptionDataFactory smartSignalsLsTableSubscriptionDataFactory)
            : base(streamingClient, mapper, timeSpanProvider, taskFactory, mockApiAndLsService, mockServerEndpoint)
        {
            _smartSignalsLsTableSubscriptionDataFactory = smartSignalsLsTableSubscriptionDataFactory;
        }

        /// <summary>
        /// The callback captures the aggregate that opened the stream. ValueUpdated uses it only as
        /// a dictionary key, so updates reach every sharer, and they stop once that key has been
        /// removed.
        /// </summary>
        protected override ILsTableSubscriptionData CreateLsTableSubscriptionData(ISmartSignalsAggregate subscription) =>
            _smartSignalsLsTableSubscriptionDataFactory.Create(dto => ValueUpdated(subscription, dto));

        /// <summary>
        /// A streamed change is raised on the aggregate (the signals pool reloads the changed signals).
        /// </summary>
        protected override void AssignValue(ISmartSignalsAggregate entity, SmartSignalChange valueChange)
        {
            // Runs once for each subscribed aggregate, each time with the same mapped change
            // instance.
            entity.InvokeValueChange(valueChange);
        }
    }
}
