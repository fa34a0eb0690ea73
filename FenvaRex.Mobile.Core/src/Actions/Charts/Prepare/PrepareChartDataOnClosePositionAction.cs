/*
 * Draws the chart for the close-position screen: ExecuteAction takes the market of the first
 * position to close, fetches that market's chart data from the chart transactions service, and
 * sets it on the screen's chart with every position to close drawn on it. Two private helpers pair
 * each position to close with its own pending orders, find the matching chart position by id and
 * set its lower and upper close-order flags, one through the NFA flag helpers and one through the
 * plain ones. The mapper, chart service and user repository are passed to the base, which keeps
 * them.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Charts.Prepare.Interfaces;
using FenvaRex.Mobile.Core.Models.Chart;
using FenvaRex.Mobile.Core.Models.Chart.Interfaces;
using FenvaRex.Mobile.Core.Services.Charts.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Positions;
using MapsterMapper;

namespace FenvaRex.Mobile.Core.Actions.Charts.Prepare
{
    /// <summary>
    /// Reads PositionsToClose and ChartContainerPO from the close-position view model attached as
    /// DataContext.
    /// </summary>
    public class PrepareChartDataOnClosePositionAction :
        PrepareChartOnViewModelActionBase<IClosePositionViewModel>, 
        IPrepareChartDataOnClosePositionAction
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PrepareChartDataOnClosePositionAction(
            IMapper mapper,
            IChartTransactionsService chartTransactionsService,
            IUserRepository userRepository)
            : base(mapper, chartTransactionsService, userRepository)
        {
        }

        /// <summary>
        /// The chart shows the chart data of the closed positions' market, with the positions to close
        /// drawn too.
        /// </summary>
        protected override async Task ExecuteAction()
        {
            // An empty PositionsToClose gives a null market, and then nothing is fetched or set;
            // with several positions only the first one's market is charted, though all of them
            // are passed to WithPositions.
            var market = DataContext.PositionsToClose.FirstOrDefault()?.Market;
            // The chart service is awaited only after both the market and the chart view model are
            // known, so a screen without a chart container makes no request.
            if (market != null && DataContext.ChartContainerPO?.MarketChartViewModel is { } chart)
                chart.ChartData = (await ChartTransactionsService.GetChartData(market)).WithPositions(DataContext.PositionsToClose);
        }

        /// <summary>
        /// Derives the flags with the NFA helpers from each position's amount and its paired
        /// orders; chart positions that match no position to close are not touched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TryApplyCloseEnabledForPositionsForNfa(IList<IChartPosition> positions)
        {
            // Orders without a valid chart price are dropped, since they cannot be placed on the
            // chart.
            IEnumerable<IChartOrder> ordersWithPrice =
                DataContext.PositionsToClose.SelectMany(position => position.PendingOrders())
                .Where(order => order.IsChartPriceValid());


            // A position's pending orders are the non-internal orders attached to it on its
            // market. ToList fixes each list once so the flag helpers do not re-run the query.
            var positionPendingOrdersMaps = DataContext.PositionsToClose.Select(position =>
                    new
                    {
                        Position = position,
                        PendingOrders = ordersWithPrice
                            .Where(order => order.IsInternal == false)
                            .Where(order => order.ParentOrderId == new OrderId(position.OrderId))
                            .Where(order => order.MarketId == position.Market.Id)
                            .ToList()
                    })
                .ToList();

            foreach (var positionPendingOrdersMap in positionPendingOrdersMaps)
            {
                // Positions with no matching chart entry are skipped, and their flags stay
                // unchanged.
                IChartPosition chartPosition = positions.FirstOrDefault(
                    x => x.Id == new PositionId(positionPendingOrdersMap.Position.OrderId));

                if (chartPosition != null)
                {
                    // The lower and upper flags come from the same position amount and the same
                    // orders, so the two sides stay consistent.
                    ChartOrderFlags closeLowerOrderFlags = GetCloseLowerOrderNfaFlags(
                        positionPendingOrdersMap.Position.Quantity.Value,
                        positionPendingOrdersMap.PendingOrders);
                    ChartOrderFlags closeUpperOrderFlags = GetCloseUpperOrderNfaFlags(
                        positionPendingOrdersMap.Position.Quantity.Value,
                        positionPendingOrdersMap.PendingOrders);

                    chartPosition.SetCloseLowerOrderFlags(closeLowerOrderFlags);
                    chartPosition.SetCloseUpperOrderFlags(closeUpperOrderFlags);
                }
            }
        }

        /// <summary>
        /// Same pairing and lookup as the NFA variant above, but the flags come from the non-NFA
        /// helpers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TryApplyCloseEnabledForPositions(IList<IChartPosition> positions)
        {
            // Only orders with a chart price are kept.
            IEnumerable<IChartOrder> ordersWithPrice =
                DataContext.PositionsToClose.SelectMany(position => position.PendingOrders())
                .Where(order => order.IsChartPriceValid());

            // Example: a position with OrderId 7 on market M keeps an order only if it is
            // non-internal, its ParentOrderId equals OrderId 7 and its MarketId is M; an order of
            // another position in the list is dropped even when it shares the market.
            var positionPendingOrdersMaps = DataContext.PositionsToClose.Select(position =>
                    new
                    {
                        Position = position,
                        PendingOrders = ordersWithPrice
                            .Where(order => order.IsInternal == false)
                            .Where(order => order.ParentOrderId == new OrderId(position.OrderId))
                            .Where(order => order.MarketId == position.Market.Id)
                            .ToList()
                    })
                .ToList();

            foreach (var positionPendingOrdersMap in positionPendingOrdersMaps)
            {
                // A chart position matches when its Id equals a PositionId built from the
                // position's OrderId; if several match, only the first gets flags.
                IChartPosition chartPosition = positions.FirstOrDefault(
                    x => x.Id == new PositionId(positionPendingOrdersMap.Position.OrderId));

                if (chartPosition != null)
                {
                    ChartOrderFlags closeLowerOrderFlags = GetCloseLowerOrderFlags(
                        positionPendingOrdersMap.Position.Quantity.Value,
                        positionPendingOrdersMap.PendingOrders);
                    ChartOrderFlags closeUpperOrderFlags = GetCloseUpperOrderFlags(
                        positionPendingOrdersMap.Position.Quantity.Value,
                        positionPendingOrdersMap.PendingOrders);

                    chartPosition.SetCloseLowerOrderFlags(closeLowerOrderFlags);
                    chartPosition.SetCloseUpperOrderFlags(closeUpperOrderFlags);
                }
            }
        }
    }
}
