using System;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Adapter.Service.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Features;
using FenvaRex.Domain.Storages;

namespace FenvaRex.Domain.Adapter.Storages
{
    /// <summary>
    /// Cache of entries keyed by int. Clearing it also clears any cached value that is itself
    /// clearable.
    /// </summary>
    public abstract class MemoryCacheBase<T> : ICache<T>, IClearable
        where T : class, IUpdateable<T>
    {
        private readonly ConcurrentDictionary<int, ICachedObject<T>> _items;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected MemoryCacheBase(IClearCachesService clearCachesService)
        {
            // Registers this cache with the clearing service before the dictionary is created.
            // Clearing runs later, after the constructor has returned.
            clearCachesService.Register(this);
            _items = new ConcurrentDictionary<int, ICachedObject<T>>();
        }
        
        public virtual TimeSpan MaxAge { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Clear()
        {
            foreach (var pair in _items)
            {
                // Null entries and values that cannot be cleared are skipped. Nested caches are
                // emptied before the outer map is dropped.
                if (pair.Value != null && pair.Value.Value is IClearable clearableCache)
                {
                    clearableCache.Clear();
                }
            }

            _items.Clear();
        }
    }
}
