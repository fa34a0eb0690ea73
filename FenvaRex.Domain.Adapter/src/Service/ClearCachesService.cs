/*
 * Collects clearable caches as they register and clears them all on request, calling each in
 * registration order; a cache registered twice is cleared twice.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Adapter.Service.Interfaces;
using FenvaRex.Domain.Storages;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Domain.Adapter.Service
{
    [SingleInstanceIoCRegistration(false)]
    public class ClearCachesService : IClearCachesService
    {
        private readonly IList<IClearable> _clearableCaches = new List<IClearable>();
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Register(IClearable clearableCache)
        {
            // Caches deriving from MemoryCacheBase register themselves here from their
            // constructor.
            _clearableCaches.Add(clearableCache);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Clear()
        {
            foreach (var cacheServiceEntry in _clearableCaches)
            {
                cacheServiceEntry.Clear();
            }
        }
    }
}
