/*
 * Holds one market for a navigation target through the IMarketHolder contract; the market passes
 * through ThrowIfNull when the object is built and cannot change after that.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Shared.Libs.ExtensionMethods;

namespace FenvaRex.Mobile.Core.NavigationParams
{
    public class MarketParams : IMarketHolder
    {
        private readonly IMarket _market;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MarketParams(IMarket market) => _market = market.ThrowIfNull(nameof(market));

        public IMarket Market { [MethodImpl(MethodImplOptions.NoInlining)] get => _market; }
    }
}
