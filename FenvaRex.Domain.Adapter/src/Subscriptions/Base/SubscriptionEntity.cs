/*
 * Holds one stream's table subscription data, the last DTO seen on it and the set of entities
 * sharing it. SubscriptionManagerBase adds and removes the entities, and it drops the stream once
 * ContainsAnySubscribers turns false.
 */
using System.Collections.Concurrent;
using FenvaRex.Domain.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData.Interfaces;

namespace FenvaRex.Domain.Adapter.Subscriptions.Base
{
    public class SubscriptionEntity<TEntity, TDto>
        where TEntity : ISubscriptionEquivalentComparer<TEntity>
    {
        private readonly ILsTableSubscriptionData _lsTableSubscriptionData;
        private TDto _lastValueUpdate;
        /// <summary>
        /// Used as a thread-safe set, with the byte value always 0.
        /// </summary>
        private readonly ConcurrentDictionary<TEntity, byte> _subscribers;

        public SubscriptionEntity(ILsTableSubscriptionData lsTableSubscriptionData)
        {
            _lsTableSubscriptionData = lsTableSubscriptionData;
            _subscribers = new ConcurrentDictionary<TEntity, byte>(new EqualityComparer<TEntity>());
        }

        /// <summary>
        /// This reads a point-in-time state, and concurrent adds or removes can change it right
        /// after.
        /// </summary>
        public bool ContainsAnySubscribers => !_subscribers.IsEmpty;
        public ILsTableSubscriptionData LSTableSubscriptionData => _lsTableSubscriptionData;
        public TDto LastValueUpdate
        {
            get => _lastValueUpdate;
            set => _lastValueUpdate = value;
        }

        public IEnumerable<TEntity> SubscribedEntities => Subscribers.Keys;

        private ConcurrentDictionary<TEntity, byte> Subscribers => _subscribers;

        /// <summary>
        /// TryAdd ignores an entity already in the set, so adding it twice leaves one entry, and a
        /// single RemoveSubscriber clears it.
        /// </summary>
        public void AddSubscriber(TEntity entity) => Subscribers.TryAdd(entity, 0);

        public void RemoveSubscriber(TEntity entity) => Subscribers.TryRemove(entity, out _);
    }
}
