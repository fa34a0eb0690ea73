/*
 * Carries the market and the starting screen for the market overview, both set once in the
 * constructor and read back through getters. A null market is rejected when the object is built,
 * not later on the screen.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams.Enums;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Shared.Libs.ExtensionMethods;

namespace FenvaRex.Mobile.Core.NavigationParams
{
    /// <summary>
    /// Navigation input for the market overview. It always carries a market.
    /// </summary>
    public partial class MarketOverviewPrepareParams : IMarketOverviewPrepareParams
    {
        private readonly IMarket _market;
        /// <summary>
        /// Defaults to Prices, so a caller that passes only the market opens on that screen.
        /// </summary>
        private readonly MarketOverviewInitialScreen _initialScreen;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MarketOverviewPrepareParams(IMarket market, MarketOverviewInitialScreen initialScreen = MarketOverviewInitialScreen.Prices)
        {
            _market        = market.ThrowIfNull(nameof(market));
            _initialScreen = initialScreen;
        }

        public IMarket Market { [MethodImpl(MethodImplOptions.NoInlining)] get => _market; }

        public MarketOverviewInitialScreen InitialScreen { [MethodImpl(MethodImplOptions.NoInlining)] get => _initialScreen; }
    }
}
