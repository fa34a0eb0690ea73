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
        public async Task<IActiveOrdersAggregate> GetActiveOrdersCrossMarginAsync(int marketId)
        {
            var tradingAccountId = 0;
            var positionsTask = _openPositionsPool.GetAllWithAggregation(marketId, tradingAccountId);
            var ordersTask = _activeOrdersPool.GetAll(marketId, tradingAccountId);
            await Task.WhenAll(positionsTask, ordersTask);

            var activeOrders = _activeOrdersFactory.CreateCrossMarginActiveOrders(ordersTask.Result);
            var openPositions = positionsTask.Result;
            // The orders are built first so the positions can be appended to them.
            activeOrders.AppendPositions(openPositions);

            return activeOrders;
        }
    }
}
