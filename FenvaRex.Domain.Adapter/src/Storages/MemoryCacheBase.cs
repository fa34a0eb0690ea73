/*
 * Base for in-memory caches of updateable objects keyed by integer id, each wrapped with an expiry
 * time of now plus MaxAge. It registers itself with the clear-caches service when constructed, so
 * a global clear reaches it. Updates go into the cached instance through its own Update method
 * instead of swapping in the new object, and then rewrap it with a fresh expiry.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Adapter.Service.Interfaces;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Features;
using FenvaRex.Domain.Storages;

namespace FenvaRex.Domain.Adapter.Storages
{
    public abstract class MemoryCacheBase<T> : ICache<T>, IClearable
        where T : class, IUpdateable<T>
    {
        private readonly ConcurrentDictionary<int, ICachedObject<T>> _items;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected MemoryCacheBase(IClearCachesService clearCachesService)
        {
            clearCachesService.Register(this);
            _items = new ConcurrentDictionary<int, ICachedObject<T>>();
        }
        
        /// <summary>
        /// The base getter has no setter, so it returns TimeSpan.Zero unless a derived class
        /// overrides it.
        /// </summary>
        public virtual TimeSpan MaxAge { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ICachedObject<T> Get(int id) => _items.TryGetValue(id, out var item) ? item : null;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ICachedObject<T> TryAdd(int id, T itemToAdd) => _items.GetOrAdd(id, _ => CreateCachedObject(itemToAdd));

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ICachedObject<T> AddOrUpdate(int id, T itemToAdd) =>
            _items.AddOrUpdate(id, _ => CreateCachedObject(itemToAdd), (_, existing) => UpdateCachedObject(existing, itemToAdd));

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Remove(int id) => _items.TryRemove(id, out _);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ICachedObject<T> Update(int id, T itemToUpdate) =>
            _items.TryGetValue(id, out var existing) ? _items[id] = UpdateCachedObject(existing, itemToUpdate) : null;

        private ICachedObject<T> CreateCachedObject(T item) => new CachedObject<T>(item, DateTime.UtcNow + MaxAge);

        /// <summary>
        /// The cached instance is updated in place, so holders of it see the new values; its age starts again.
        /// </summary>
        private ICachedObject<T> UpdateCachedObject(ICachedObject<T> existing, T item)
        {
            existing.Object.Update(item);
            return CreateCachedObject(existing.Object);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Clear()
        {
            foreach (var pair in _items)
            {
                // Cached objects that are themselves clearable are emptied before the map is
                // dropped.
                if (pair.Value != null && pair.Value.Object is IClearable clearableCache)
                {
                    clearableCache.Clear();
                }
            }

            _items.Clear();
        }
    }
}
