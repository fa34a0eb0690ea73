using System.Linq;
using System.Threading.Tasks;
using FenvaRex.Domain.Models;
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

        public ChartTransactionsService(IOpenPositionsPool openPositionsPool)
        {
            _openPositionsPool = openPositionsPool;
        }

        public async Task<IChartData> GetChartData(IChartDataSource source)
        {
            var openPositions = (await _openPositionsPool.GetOpenPositions()).ToDictionary(position => position.OrderId);
            Money? GetProfitAndLoss(PositionId id) =>
                openPositions.TryGetValue(id.Value, out var position) ? position.GetCurrentProfitAndLoss() : null;

            return new ChartData(source.GetChartOrders(), source.GetChartPositions(GetProfitAndLoss), source.GetMarketPrecision());
        }
    }
}
