/*
 * Holds the services a market details chart is built from: the action that prepares chart data for
 * the tab, the open position and active order pools, the market chart service, the chart view
 * model locator and the messenger. All six are set once in the constructor and kept in read-only
 * fields. Every chart built through one factory instance therefore works with the same pools,
 * service and messenger.
 */
using System.Reactive.Linq;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Mobile.Core.Actions.Charts.Prepare.Interfaces;
using FenvaRex.Mobile.Core.Factories.PresentationObjects.Market.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Charts;
using FenvaRex.Mobile.Core.Services.Charts.Interfaces;
using MvvmCross.Plugin.Messenger;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Factories.PresentationObjects.Market.Overview
{
    /// <summary>
    /// Builds the chart on the market details tab, using open positions and active orders from
    /// their pools together with the chart service.
    /// </summary>
    public partial class MarketDetailsChartPOFactory : IMarketDetailsChartPOFactory
    {
        /// <summary>
        /// The prepare action is one instance for the factory's lifetime, so any state it keeps is
        /// shared by the charts built through this factory.
        /// </summary>
        private readonly IPrepareChartDataOnMarketDetailsTabAction _prepareChartDataOnMarketDetailsTabAction;
        private readonly IOpenPositionsPool _openPositionsPool;
        private readonly IActiveOrdersPool _activeOrdersPool;
        private readonly IMarketChartService _marketChartService;
        private readonly IChartViewModelLocator _chartViewModelLocator;
        /// <summary>
        /// Messenger delivers outside updates to the chart after it has been built.
        /// </summary>
        private readonly IMvxMessenger _messenger;

        /// <summary>
        /// No argument is checked for null here, so a null dependency is stored as is and is only
        /// met when it is used.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MarketDetailsChartPOFactory(
            IPrepareChartDataOnMarketDetailsTabAction prepareChartDataOnMarketDetailsTabAction,
            IOpenPositionsPool openPositionsPool,
            IActiveOrdersPool activeOrdersPool,
            IMarketChartService marketChartService,
            IChartViewModelLocator chartViewModelLocator,
            IMvxMessenger messenger)
        {
            _prepareChartDataOnMarketDetailsTabAction = prepareChartDataOnMarketDetailsTabAction;
            _openPositionsPool = openPositionsPool;
            _activeOrdersPool = activeOrdersPool;
            _marketChartService = marketChartService;
            _chartViewModelLocator = chartViewModelLocator;
            _messenger = messenger;
        }
    }
}
