/*
 * Builds chart data (orders, positions and price precision) in two ways: from a screen's data
 * source, whose positions are priced by looking up the pool's open positions by order id, or
 * directly from one market's open positions and active orders read from the two pools.
 */
using System.Linq;
using System.Threading.Tasks;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Mobile.Core.Models.Chart;
using FenvaRex.Mobile.Core.Models.Chart.Interfaces;
using FenvaRex.Mobile.Core.Services.Charts.Interfaces;

namespace FenvaRex.Mobile.Core.Services.Charts
{
    /// <summary>
    /// Prices the source's positions with the open positions' current P&amp;L.
    /// </summary>
    public class ChartTransactionsService : IChartTransactionsService
    {
        private readonly IOpenPositionsPool _openPositionsPool;
        private readonly IActiveOrdersPool _activeOrdersPool;

        public ChartTransactionsService(IOpenPositionsPool openPositionsPool, IActiveOrdersPool activeOrdersPool)
        {
            _openPositionsPool = openPositionsPool;
            _activeOrdersPool = activeOrdersPool;
        }

        public async Task<IChartData> GetChartData(IChartDataSource source)
        {
            // Keys the open positions by OrderId so a position id's Value finds its position;
            // duplicate order ids would make ToDictionary throw.
            var openPositions = (await _openPositionsPool.GetOpenPositions()).ToDictionary(position => position.OrderId);
            // Handed to the source as its pricing callback: returns null when no open position has
            // that order id.
            Money? GetProfitAndLoss(PositionId id) =>
                openPositions.TryGetValue(id.Value, out var position) ? position.GetCurrentProfitAndLoss() : null;

            return new ChartData(source.GetChartOrders(), source.GetChartPositions(GetProfitAndLoss), source.GetMarketPrecision());
        }

        public async Task<IChartData> GetChartData(IMarket market)
        {
            var positions = await _openPositionsPool.GetOpenPositionsForMarket(market.Id);
            var orders = await _activeOrdersPool.GetActiveOrdersForMarket(market.Id);

            // Orders are converted with ToChartOrder(0, null); each position's callback ignores
            // its argument and returns that same position's current P&L.
            return new ChartData(
                orders.Select(order => order.ToChartOrder(0, null)).ToList(),
                positions.Select(position => position.ToChartPosition(_ => position.GetCurrentProfitAndLoss())).ToList(),
                market.GetPricePrecision());
        }
    }
}
