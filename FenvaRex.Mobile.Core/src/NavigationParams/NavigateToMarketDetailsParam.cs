/*
 * Carries the market whose details screen is opened; no ThrowIfNull is applied here, so a null
 * market is stored and returned as is.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;

namespace FenvaRex.Mobile.Core.NavigationParams
{
    public class NavigateToMarketDetailsParam : INavigateToMarketDetailsParam
    {
        private readonly IMarket _market;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public NavigateToMarketDetailsParam(IMarket market) => _market = market;

        public IMarket Market { [MethodImpl(MethodImplOptions.NoInlining)] get => _market; }
    }
}
