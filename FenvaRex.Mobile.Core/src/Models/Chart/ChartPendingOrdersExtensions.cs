using System.Collections.Generic;
using System.Linq;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Base;
using FenvaRex.Mobile.Core.Models.Chart.Interfaces;

namespace FenvaRex.Mobile.Core.Models.Chart
{
    /// <summary>
    /// A transaction's pending orders and a screen's own position as the chart takes them.
    /// </summary>
    public static class ChartPendingOrdersExtensions
    {
        /// <summary>
        /// The stop and limit attached to the transaction, as chart orders under it; none for no transaction.
        /// </summary>
        public static IEnumerable<IChartOrder> PendingOrders(this ITransactionResultBase transaction) =>
            transaction == null
                ? Enumerable.Empty<IChartOrder>()
                : new[] { transaction.StopOrder, transaction.LimitOrder }
                    .Where(order => order != null)
                    .Select(order => order.ToChartOrder(transaction.OrderId, transaction.Type));

        /// <summary>
        /// The chart has a price to place the order at (a chart order without a trigger price has 0).
        /// </summary>
        public static bool IsChartPriceValid(this IChartOrder order) => order.Price > 0m;

        /// <summary>
        /// The chart data with the screen's positions drawn too, where the market's open positions lack them.
        /// </summary>
        public static IChartData WithPositions(this IChartData chartData, IEnumerable<IPosition> positions)
        {
            var added = positions
                .Where(position => position != null)
                .Where(position => chartData.Positions.All(chartPosition => chartPosition.Id != new PositionId(position.OrderId)))
                .Select(position => position.ToChartPosition(_ => position.GetCurrentProfitAndLoss()));
            return new ChartData(chartData.Orders, chartData.Positions.Concat(added).ToList(), chartData.PricePrecision);
        }
    }
}
