/*
 * Keeps one holder per changes observer for each entity id, each holder pairing a streaming table
 * subscription with an Rx subject that forwards mapped models to the observer's action. Derived
 * classes supply the table subscription through CreateSubscriptionData and pass incoming DTOs to
 * ValueUpdated, which maps each DTO once and pushes the model to every holder of that entity.
 * RemoveSubscriptionFor only dates a holder for deletion; Clean later drops holders whose date has
 * passed, and SubscribeFor before then revives them.
 */
using SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData.Extensions;
using FenvaRex.Domain.Interfaces.Observers;
using MapsterMapper;
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reactive.Subjects;
using SOLRIRO.FenvaRex.Services.Dralelia.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData.Interfaces;
using SOLRIRO.Common;

namespace FenvaRex.Domain.Adapter.Observers
{
    public abstract class LsMessagesObserverBase<TDto, TModel> : IChangesObserver<TModel>, ICleanableObserver where TModel : class
    {
        /// <summary>
        /// Entity id to observer id to holder; CleanSubscription removes an entity's key once its
        /// last holder goes, so empty entity entries do not linger.
        /// </summary>
        private readonly ConcurrentDictionary<int, ConcurrentDictionary<Guid, SubscriptionHolder>> _subscriptions;
        /// <summary>
        /// Shared by SubscribeFor and Clean so a lookup and the add or removal that follows it run
        /// as one step.
        /// </summary>
        private readonly object _subscriptionLock;
        private readonly IDisposable _cleaningSubscription;
        private readonly TimeSpan _cleaningInterval;
        private readonly TimeSpan _unusedSubscriptionCacheInterval;
        private readonly IStreamingClient _streamingClient;
        private readonly IMapper _mapper;

        private static NLog.Logger AnotarLogger;

        /// <summary>
        /// Called only when a new holder is created, not when an existing observer subscribes again
        /// for the same entity.
        /// </summary>
        [SourceTrace]
        protected abstract ILsTableSubscriptionData CreateSubscriptionData(int entityId);
        
        [SourceTrace]
        protected LsMessagesObserverBase(IStreamingClient streamingClient, IMapper mapper)
        {
            _mapper = mapper;
            _streamingClient = streamingClient;
            _subscriptions = new ConcurrentDictionary<int, ConcurrentDictionary<Guid, SubscriptionHolder>>();
            _subscriptionLock = new object();
        }
        /// <summary>
        /// Each observer of an entity gets its own stream; subscribing again under the same id
        /// keeps the stream and replaces the action.
        /// </summary>
        [SourceTrace]
        public Guid SubscribeFor(int entityId, Guid changesObserverId, Action<TModel> onChanged)
        {
            lock (_subscriptionLock)
            {
                var entitySubscriptions = _subscriptions.GetOrAdd(entityId, _ => new ConcurrentDictionary<Guid, SubscriptionHolder>());
                if (entitySubscriptions.TryGetValue(changesObserverId, out var subscriptionHolder))
                {
                    // Clearing the date cancels a pending removal, so any later Clean run keeps
                    // this holder.
                    subscriptionHolder.ScheduledDeletionDate = null;
                    subscriptionHolder.ReloadSubscription(onChanged);
                }
                else
                {
                    // Only a new observer adds a table subscription to the streaming client; its
                    // holder gets a fresh subject of its own.
                    var subscriptionData = _streamingClient.AddSubscription(CreateSubscriptionData(entityId));
                    entitySubscriptions[changesObserverId] =
                        new SubscriptionHolder(entityId, changesObserverId, subscriptionData, new Subject<TModel>(), onChanged);
                }

                return changesObserverId;
            }
        }

        [SourceTrace]
        public void RemoveSubscriptionFor(int entityId, Guid changesObserverId)
        {
            if (_subscriptions.TryGetValue(entityId, out var entitySubscriptions) && entitySubscriptions.TryGetValue(changesObserverId, out var subscriptionHolder))
            {
                // Nothing is disposed here: the holder keeps receiving updates until a Clean run
                // finds its date passed. Unknown entity or observer ids are ignored.
                subscriptionHolder.ScheduledDeletionDate = DateTime.Now + _unusedSubscriptionCacheInterval;
            }
        }
        [SourceTrace]
        public void Clean()
        {
            lock (_subscriptionLock)
            {
                // Example: a holder dated 10:05 is kept by a Clean at 10:03 and removed by one at
                // 10:06; holders with no date are never removed.
                _subscriptions.SelectMany(kvp => kvp.Value)
                              .Select(kvp => kvp.Value)
                              .Where(subscriptionHolder => subscriptionHolder.IsMarkedUnsubscribed)
                              .Where(subscriptionHolder => subscriptionHolder.ScheduledDeletionDate is null || subscriptionHolder.ScheduledDeletionDate < DateTime.Now)
                              .ForEach(CleanSubscription);
            }
        }
        [SourceTrace]
        protected void ValueUpdated(int entityId, TDto dto)
        {
            // An entity with no holders drops the update without mapping it.
            if(_subscriptions.TryGetValue(entityId, out var entitySubscriptionsDict))
            {
                // Mapped once per update, so every holder of the entity receives the same model
                // instance, including holders already dated for deletion.
                var model = _mapper.Map<TModel>(dto);
                entitySubscriptionsDict.Values.Select(sub => sub.Subject).ForEach(subject => subject.OnNext(model));
            }
        }
        [SourceTrace]
        private void CleanSubscription(SubscriptionHolder subscription)
        {
            if (_subscriptions.TryGetValue(subscription.EntityId, out var subscriptionsDictionary))
            {
                subscriptionsDictionary.TryRemove(subscription.ChangesObserverId, out _);
                // Dropping the entity key with its last holder lets ValueUpdated skip that entity
                // and a later SubscribeFor start from a new dictionary.
                if (subscriptionsDictionary.IsEmpty)
                {
                    _subscriptions.TryRemove(subscription.EntityId, out _);
                }
            }

            subscription.Dispose();
        }

        /// <summary>
        /// Ties one observer's action to its own subject through a disposable subscription, so the
        /// action can be swapped or detached.
        /// </summary>
        private class SubscriptionHolder : IDisposable
        {
            private readonly TimeSpan _sampleInterval;
            private IDisposable _subscription;
            [SourceTrace]
            public SubscriptionHolder(int entityId, Guid changesObserverId, ILsTableSubscriptionData subscriptionData, ISubject<TModel> subject, Action<TModel> action)
            {
                EntityId = entityId;
                ChangesObserverId = changesObserverId;
                SubscriptionData = subscriptionData;
                Subject = subject;

                ReloadSubscription(action);
            }

            public ILsTableSubscriptionData SubscriptionData { [SourceTrace] get; }
            public ISubject<TModel> Subject { [SourceTrace] get; }
            public int EntityId { [SourceTrace] get; }
            public DateTime? ScheduledDeletionDate { [SourceTrace] get; [SourceTrace] set; }
            public bool IsMarkedUnsubscribed { [SourceTrace] get => ScheduledDeletionDate != null; }
            public Guid ChangesObserverId { [SourceTrace] get; }

            [SourceTrace]
            public void Dispose()
            {
                _subscription.Dispose();
            }
            [SourceTrace]
            public void ReloadSubscription(Action<TModel> action)
            {
                // Detaching the old action before attaching the new one keeps an update from
                // reaching both; on the first load there is nothing to dispose.
                _subscription?.Dispose();
                _subscription = Subject.Subscribe(action);
            }
        }
    }
}
