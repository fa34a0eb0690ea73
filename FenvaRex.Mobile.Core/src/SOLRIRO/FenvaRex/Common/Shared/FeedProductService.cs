/*
 * Restarts the open-positions pool and the active-orders pool together. The returned task
 * completes once both restarts have finished, and it faults if either restart faults.
 */
using System.Threading.Tasks;
using FenvaRex.Domain.Pools.Interfaces;
using SOLRIRO.FenvaRex.Common.Shared.Interfaces;

namespace SOLRIRO.FenvaRex.Common.Shared
{
    public class FeedProductService : IFeedProductService
    {
        private readonly IOpenPositionsPool _openPositionsPool;
        private readonly IActiveOrdersPool _activeOrdersPool;

        public FeedProductService(IOpenPositionsPool openPositionsPool, IActiveOrdersPool activeOrdersPool)
        {
            _openPositionsPool = openPositionsPool;
            _activeOrdersPool = activeOrdersPool;
        }

        /// <summary>
        /// Both restarts are started before either is awaited, so they run at the same time rather
        /// than one after the other.
        /// </summary>
        public Task GetAllFeeproducts() => Task.WhenAll(_openPositionsPool.Restart(), _activeOrdersPool.Restart());
    }
}
