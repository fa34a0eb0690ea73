using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using FenvaRex.Domain.Adapter.Helpers;
using SOLRIRO.FenvaRex.Common;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Interfaces;
using FenvaRex.Domain.Interfaces.SubscriptionsManagers.Base;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using SOLRIRO.FenvaRex.Endpoints.Mocks;
using SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.Interfaces;
using Mapster;
using MapsterMapper;
using Polly;
using NLog;
using SOLRIRO.Mocks.AppIntegration.Services.Interfaces;
using SOLRIRO.Mocks.DataProviders.Responses.Enums;
using FenvaRex.Domain.Enums;

namespace FenvaRex.Domain.Adapter.Subscriptions.Base
{
    /// <summary>
    /// Use this class as base if dataobject can be updated without snapshot correction
    /// </summary>
    public abstract class SubscriptionManagerBase<T, TDto, TAdapted> : ISubscriptionManager<T> where T : ISubscriptionEquivalentComparer<T>
    {
        /// <summary>
        /// Retry limits for removing a subscription, which can race with concurrent subscribes.
        /// </summary>
        private const int TryRemoveSubscriptionRetryCount = 3;
        private const int SubscriptionRemoveRetryDelayMs = 10;

        /// <summary>
        /// Keyed by the entity's equivalence key, so equivalent entities share a single stream.
        /// </summary>
        protected readonly ConcurrentDictionary<T, SubscriptionEntity<T, TDto>> Subscriptions;

        private readonly IStreamingClient _streamingClient;
        private readonly IMapper _mapper;
        private readonly object _subscriptionLock;
        /// <summary>
        /// Delay before an empty subscription is dropped, so a quick resubscribe can reuse the
        /// stream.
        /// </summary>
        private readonly TimeSpan _waitingPeriodBeforeRemovingSubscription;

        private readonly IUserRepository _userRepository;
        private readonly ITaskFactory _taskFactory;
        private readonly Lazy<IMockServerEndpoint> _mockServerEndpoint;
        private readonly IMockApiAndLsService _mockApiAndLsService;

        protected SubscriptionManagerBase(
            IStreamingClient streamingClient,
            IMapper mapper,
            ITimeSpanProvider timeSpanProvider,
            ITaskFactory taskFactory,
            IMockApiAndLsService mockApiAndLsService,
            Lazy<IMockServerEndpoint> mockServerEndpoint,
            IUserRepository userRepository = null)
        {
            _streamingClient = streamingClient;
            _mapper = mapper;
            _taskFactory = taskFactory;
            _userRepository = userRepository;

            _subscriptionLock = new object();
            _waitingPeriodBeforeRemovingSubscription = timeSpanProvider.GetTimeSpanFor(TimeSpanType.SubscriptionManagerWaitingPeriodBeforeRemovingSubscription);

            // Hooked up in the constructor, so the manager hears about cleanup for its whole
            // lifetime.
            _streamingClient.SubscriptionsCleaned += StreamingClientOnSubscriptionsCleaned;
            Subscriptions = new ConcurrentDictionary<T, SubscriptionEntity<T, TDto>>(new SubscriptionEquivalenceComparer<T>());
            _mockServerEndpoint = mockServerEndpoint;
            _mockApiAndLsService = mockApiAndLsService;
        }

        /// <summary>
        /// Every subclass must assign value from TAdapted to the entity
        /// </summary>
        protected abstract void AssignValue(T entity, TAdapted valueChange);
        protected abstract ILsTableSubscriptionData CreateLsTableSubscriptionData(T subscription);

        /// <summary>
        /// Subscribe will create new subscription to streamingClient if subscription does not exist
        /// Or will find existing and adds additional subscriber and then it will will assign last known AdaptedValue to entity
        /// </summary>
        /// <param name="entity"></param>
        public virtual void Subscribe(T entity)
        {
            // Fast path without the lock. The check is repeated under the lock in
            // CreateNewSubscription, because another thread may add the key between the two
            // checks.
            if (Subscriptions.TryGetValue(entity, out var subscription))
            {
                // The existing stream is kept; the entity's current state becomes the last known
                // value.
                subscription.AddSubscriber(entity);
                subscription.LastValueUpdate = _mapper.Map<TDto>(entity);
            }
            else
            {
                CreateNewSubscription(entity);
            }

            // In IxMock mode the mock server endpoint is resolved here, which forces the lazy
            // value to be created.
            if (_mockApiAndLsService.MockDataType == MockApiAndLsDataType.IxMock)
            {
               _mockServerEndpoint.Value.GetMockServerEndpoint(MockServerType.IxServer);
            }
            
        }

        public void UnsubscribeAll()
        {
            foreach (var subscription in Subscriptions.Values)
                _streamingClient.RemoveSubscription(subscription.LSTableSubscriptionData);
            Subscriptions.Clear();
        }

        private void CreateNewSubscription(T entity)
        {
            lock (_subscriptionLock)
            {
                // Second check under the lock, so two threads subscribing at once cannot open
                // duplicate streams for the same key.
                if (Subscriptions.TryGetValue(entity, out var subscription))
                {
                    subscription.AddSubscriber(entity);
                    subscription.LastValueUpdate = _mapper.Map<TDto>(entity);
                }
                else
                {
                    var newLsTableSubscriptionData = CreateLsTableSubscriptionData(entity);

                    // The subscription data is created with an update action that captures the
                    // entity that created the stream, so updates are routed to it on behalf of all
                    // sharers.
                    var subscriptionEntity = new SubscriptionEntity<T, TDto>(newLsTableSubscriptionData);
                    subscriptionEntity.AddSubscriber(entity);
              
                    // Added to the dictionary before streaming starts, so an early update finds
                    // the entry present.
                    Subscriptions.TryAdd(entity, subscriptionEntity);

                    _streamingClient.AddSubscription(subscriptionEntity.LSTableSubscriptionData);
                }
            }
        }

        public virtual void Unsubscribe(T entity)
        {
            if (!Subscriptions.TryGetValue(entity, out var subscription))
                return;

            subscription.RemoveSubscriber(entity);
            if (subscription.ContainsAnySubscribers)
                return;

            // The stream is dropped only after the waiting period, and only if nobody subscribed
            // again meanwhile.
            _ = Task.Delay(_waitingPeriodBeforeRemovingSubscription).ContinueWith(_ =>
                Policy.HandleResult(false)
                    .WaitAndRetry(TryRemoveSubscriptionRetryCount, attempt => TimeSpan.FromMilliseconds(SubscriptionRemoveRetryDelayMs))
                    .Execute(() => TryRemoveSubscription(entity, subscription)));
        }

        private bool TryRemoveSubscription(T entity, SubscriptionEntity<T, TDto> subscription)
        {
            lock (_subscriptionLock)
            {
                if (subscription.ContainsAnySubscribers || !Subscriptions.TryGetValue(entity, out var current) || current != subscription)
                    return true;
                if (!Subscriptions.TryRemove(entity, out _))
                    return false;
                _streamingClient.RemoveSubscription(subscription.LSTableSubscriptionData);
                return true;
            }
        }

        /// <summary>
        /// The streaming client has dropped every table, so the streams kept here are gone too: their entities
        /// subscribe again, on the current client account's streams.
        /// </summary>
        protected virtual void StreamingClientOnSubscriptionsCleaned(object sender, EventArgs e)
        {
            var entities = Subscriptions.Values.SelectMany(subscription => subscription.SubscribedEntities).ToList();
            Subscriptions.Clear();
            entities.ForEach(Subscribe);
        }

        /// <summary>
        /// Maps the streamed DTO once and assigns it to every entity sharing the stream.
        /// </summary>
        protected void ValueUpdated(T subscription, TDto dto)
        {
            if (!Subscriptions.TryGetValue(subscription, out var subscriptionEntity))
                return;

            subscriptionEntity.LastValueUpdate = dto;
            var valueChange = _mapper.Map<TAdapted>(dto);
            foreach (var entity in subscriptionEntity.SubscribedEntities)
                AssignValue(entity, valueChange);
        }
    }
}
