/*
 * Builds the active-orders aggregate for one market by querying the open-positions pool and the
 * active-orders pool at the same time, then passing both results to the factory. The service holds
 * no state beyond the three collaborators set once in the constructor.
 */
using System.Threading.Tasks;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using System.Runtime.CompilerServices;


namespace FenvaRex.Domain.Adapter.Service
{
    public class ActiveOrdersService : IActiveOrdersService
    {
        private readonly IOpenPositionsPool _openPositionsPool;
        private readonly IActiveOrdersPool _activeOrdersPool;
        private readonly IActiveOrdersFactory _activeOrdersFactory;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ActiveOrdersService(
            IOpenPositionsPool openPositionsPool,
            IActiveOrdersPool activeOrdersPool,
            IActiveOrdersFactory activeOrdersFactory)
        {
            _openPositionsPool = openPositionsPool;
            _activeOrdersPool = activeOrdersPool;
            _activeOrdersFactory = activeOrdersFactory;
        }

        /// <summary>
        /// Runs the position and order fetches at the same time with trading account 0, then adds
        /// the positions onto the cross-margin orders.
        /// </summary>
        public async Task<IActiveOrdersAggregate> GetPositionsAndOrdersForMarket(int marketId)
        {
            var positionsTask = _openPositionsPool.GetOpenPositionsForMarket(marketId);
            var ordersTask = _activeOrdersPool.GetActiveOrdersForMarket(marketId);
            // Both requests start before this await, so they overlap. If either fails, WhenAll
            // rethrows and the factory is never called.
            await Task.WhenAll(positionsTask, ordersTask);

            // Result is read only after WhenAll has finished, so it does not block. Orders go
            // first and positions second.
            return _activeOrdersFactory.Create(ordersTask.Result, positionsTask.Result);
        }
    }
}
