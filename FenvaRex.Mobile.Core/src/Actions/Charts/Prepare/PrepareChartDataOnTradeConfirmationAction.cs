/*
 * Prepares the chart on the trade confirmation screen. When the confirmation view model is also a
 * chart container with a market chart, it fetches the chart data of the confirmed trade's market
 * and draws the transaction result on it as a position. A private helper sets NFA close-order
 * flags on a chart position from its own quantity and the transaction's pending orders.
 */
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FenvaRex.Domain.Exceptions;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Charts.Prepare.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Models.Chart;
using FenvaRex.Mobile.Core.Models.Chart.Interfaces;
using FenvaRex.Mobile.Core.Services.Charts.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Charts.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Trade.Interfaces;
using MapsterMapper;

namespace FenvaRex.Mobile.Core.Actions.Charts.Prepare
{
    public class PrepareChartDataOnTradeConfirmationAction :
        PrepareChartOnViewModelActionBase<ITradeConfirmationViewModel>,
        IPrepareChartDataOnTradeConfirmationAction
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PrepareChartDataOnTradeConfirmationAction(
            IMapper mapper,
            IChartTransactionsService chartTransactionsService,
            IUserRepository userRepository)
            : base(mapper, chartTransactionsService, userRepository)
        {
        }

        /// <summary>
        /// The chart shows the chart data of the confirmed trade's market, with the position the trade
        /// opened drawn too.
        /// </summary>
        protected override async Task ExecuteAction()
        {
            // The cast yields null when the transaction result is not a position, so the array
            // then holds a single null entry; nothing is fetched when the pattern fails.
            if (DataContext is IChartContainerViewModelBase { ChartContainerPO.MarketChartViewModel: { } chart })
                chart.ChartData = (await ChartTransactionsService.GetChartData(DataContext.MarketPO.Market))
                    .WithPositions(new[] { DataContext.TransactionResult as IPosition });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TryApplyCloseEnabledForPosition(IChartPosition position)
        {
            if (position == null)
            {
                return;
            }

            // Users who are not NFA users keep whatever close-order flags the position already
            // had.
            if (DataContext.IsNfaUser)
            {
                // Uses the position's own amount against the confirmed transaction's stop and limit
                // orders, with no account or market filter.
                ChartOrderFlags closeLowerOrderFlags =
                    GetCloseLowerOrderNfaFlags(position.Quantity, DataContext.TransactionResult.PendingOrders());
                // Each flag set calls PendingOrders separately, so each gets its own enumeration
                // of the transaction's orders.
                ChartOrderFlags closeUpperOrderFlags =
                    GetCloseUpperOrderNfaFlags(position.Quantity, DataContext.TransactionResult.PendingOrders());
                position.SetCloseLowerOrderFlags(closeLowerOrderFlags);
                position.SetCloseUpperOrderFlags(closeUpperOrderFlags);
            }
        }
    }
}
