/*
 * The classic ticket's order child: the base class fetches chart data for the market held by the
 * data context's MarketPO.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.Charts.Prepare.Interfaces;
using FenvaRex.Mobile.Core.Services.Charts.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Charts.Prepare
{
    /// <summary>
    /// The classic ticket's order child: the chart data of its market.
    /// </summary>
    public class PrepareChartDataOnOrderAction : PrepareChartDataOnMarketActionBase<IOrderViewModel>, IPrepareChartDataOnOrderAction
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PrepareChartDataOnOrderAction(IChartTransactionsService chartTransactionsService)
            : base(chartTransactionsService)
        {
        }

        /// <summary>
        /// This is read through DataContext when Execute runs, so the context and its MarketPO must
        /// be set by then.
        /// </summary>
        protected override IMarket Market => DataContext.MarketPO.Market;
    }
}
