/*
 * Keeps one RecyclerView.RecycledViewPool per string key, created on first request, so lists that
 * ask with the same key share recycled view holders. ClearPools empties and forgets every pool,
 * after which the same key yields a new pool.
 */
using System.Collections.Generic;
using AndroidX.RecyclerView.Widget;

namespace FenvaRex.Mobile.Droid.Services
{
    public class CiRecyclerViewPoolsManager : ICiRecyclerViewPoolsManager
    {
        public static string SimpleMarketPool => "SimpleMarketPool";

        private readonly Dictionary<string, RecyclerView.RecycledViewPool> _pools = new();

        public RecyclerView.RecycledViewPool GetPoolFor(string key)
        {
            if (!_pools.ContainsKey(key))
            {
                var pool = new RecyclerView.RecycledViewPool();
                _pools[key] = pool;
            }

            return _pools[key];
        }

        public void ClearPools()
        {
            foreach (var pool in _pools)
            {
                pool.Value.Clear();
            }
            
            _pools.Clear();
        }
    }
}
