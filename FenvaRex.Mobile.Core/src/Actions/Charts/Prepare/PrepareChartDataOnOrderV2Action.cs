/*
 * The V2 ticket's order child: the base class fetches chart data for the market the V2 ticket view
 * model exposes.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.Charts.Prepare.Interfaces;
using FenvaRex.Mobile.Core.Services.Charts.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.TradeV2.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Charts.Prepare
{
    /// <summary>
    /// The V2 ticket's order child: the chart data of its market.
    /// </summary>
    public class PrepareChartDataOnOrderV2Action : PrepareChartDataOnMarketActionBase<ITradeTicketV2ViewModel>, IPrepareChartDataOnOrderV2Action
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PrepareChartDataOnOrderV2Action(IChartTransactionsService chartTransactionsService)
            : base(chartTransactionsService)
        {
        }

        /// <summary>
        /// This is read through DataContext when Execute runs, so the context must be attached by
        /// then; its market is passed to the service as is.
        /// </summary>
        protected override IMarket Market => DataContext.Market;
    }
}
