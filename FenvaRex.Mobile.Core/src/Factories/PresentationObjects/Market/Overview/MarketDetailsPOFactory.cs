/*
 * Holds the full screen chart command builder and the details chart factory from which market
 * details presentation objects are composed. Both are set once at construction.
 */
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Commands.MarketDetails.Interfaces;
using FenvaRex.Mobile.Core.Factories.PresentationObjects.Market.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market.Overview;
using System.Runtime.CompilerServices;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Factories.PresentationObjects.Market.Overview
{
    /// <summary>
    /// Combines the details chart with a command that opens the same chart full screen.
    /// </summary>
    public partial class MarketDetailsPOFactory : IMarketDetailsPOFactory
    {
        private readonly INavigateToFullscreenChartCommandBuilder _navigateToFullscreenChartCommandBuilder;
        /// <summary>
        /// The chart comes from its own factory rather than being built here, so the chart's six
        /// dependencies stay out of this constructor.
        /// </summary>
        private readonly IMarketDetailsChartPOFactory _marketDetailsChartPOFactory;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MarketDetailsPOFactory(
            INavigateToFullscreenChartCommandBuilder navigateToFullscreenChartCommandBuilder,
            IMarketDetailsChartPOFactory marketDetailsChartPOFactory)
        {
            _navigateToFullscreenChartCommandBuilder = navigateToFullscreenChartCommandBuilder;
            _marketDetailsChartPOFactory = marketDetailsChartPOFactory;
        }
    }
}
