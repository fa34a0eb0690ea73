/*
 * Extends the shared-stream manager with a container of adapted values (snapshots) kept with a
 * 20-second lifetime. Subscribe lets a subclass seed a new entity from those snapshots.
 * Unsubscribe marks the leaving ids as expiring before the base releases the entity. A
 * streams-cleaned event empties the container before the base re-subscribes everything. Subclasses
 * supply which ids expire and how an entity is seeded.
 */
using System;
using System.Collections.Generic;
using FenvaRex.Domain.ChangesNotifications.Interfaces;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Interfaces;
using FenvaRex.Domain.Interfaces.Snapshots;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using SOLRIRO.FenvaRex.Endpoints.Mocks;
using MapsterMapper;
using Microsoft.Extensions.Caching.Memory;
using Newtonsoft.Json;
using NLog;
using SOLRIRO.Mocks.AppIntegration.Services.Interfaces;
using SOLRIRO.Mocks.DataProviders.Responses.Enums;
using FenvaRex.Domain.Adapter.Factories.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.Interfaces;


namespace FenvaRex.Domain.Adapter.Subscriptions.Base
{
    /// <summary>
    /// Use this class as base if dataobject can not be updated without snapshot correction
    /// </summary>
    public abstract class SubscriptionManagerWithSnapshotsBase<T, TDto, TAdapted> : SubscriptionManagerBase<T, TDto, TAdapted>
        where TAdapted : ICloneable<TAdapted>, ISnapshot
        where T : ISubscriptionEquivalentComparer<T>
    {
        private const int DefaultSnapshotLifetimeInSeconds = 20;

        protected readonly ISnapshotContainer<TAdapted> LastValues;
        private readonly List<T> _alreadyUpdatedEntities;

        protected SubscriptionManagerWithSnapshotsBase(
            IStreamingClient streamingClient,
            IMapper mapper,
            ITimeSpanProvider timeSpanProvider,
            ITaskFactory taskFactory,
            IMockApiAndLsService mockApiAndLsService,
            Lazy<IMockServerEndpoint> mockServerEndpoint,
            ISnapshotContainerFactory snapshotContainerFactory,
            IUserRepository userRepository = null)
            : base(streamingClient, mapper, timeSpanProvider, taskFactory, mockApiAndLsService, mockServerEndpoint, userRepository)
        {
            // Every container created here uses the DefaultSnapshotLifetimeInSeconds value of 20
            // seconds.
            LastValues = snapshotContainerFactory.Create<TAdapted>(TimeSpan.FromSeconds(DefaultSnapshotLifetimeInSeconds));
            _alreadyUpdatedEntities = new List<T>();
        }

        /// <summary>
        /// Returns the snapshot keys to mark as expiring when the given entity unsubscribes.
        /// </summary>
        protected abstract int[] GetUnsubscribingIds(T entity);
        /// <summary>
        /// Copies a matching snapshot onto the entity. It runs only after base.Subscribe has added
        /// the entity to its stream.
        /// </summary>
        protected abstract void SetInitialValueFromSnapshot(T entity);
        
        public override void Subscribe(T entity)
        {
            // The base first joins an existing stream or creates one under its lock, and only then
            // is the entity seeded from LastValues.
            base.Subscribe(entity);
            SetInitialValueFromSnapshot(entity);
        }

        public override void Unsubscribe(T entity)
        {
            // Snapshots of the ids the entity leaves are kept one more lifetime, then replaced.
            foreach (var id in GetUnsubscribingIds(entity))
                LastValues.MarkAsExpiring(id);
            // The base may then schedule the stream's removal after its waiting period, if no
            // subscriber is left.
            base.Unsubscribe(entity);
        }

        /// <summary>
        /// Stream updates change no entity unless a subclass overrides this, as
        /// TradesV2SubscriptionManager does.
        /// </summary>
        protected override void AssignValue(T entity, TAdapted valueChange)
        {
        }

        protected override void StreamingClientOnSubscriptionsCleaned(object sender, EventArgs e)
        {
            // Cleared first, so the entities subscribing again get no snapshot of the dropped streams.
            LastValues.Clear();
            // The base re-subscribes each entity through the virtual Subscribe, so every entity
            // passes SetInitialValueFromSnapshot again, this time against the emptied container.
            base.StreamingClientOnSubscriptionsCleaned(sender, e);
        }
    }
}
