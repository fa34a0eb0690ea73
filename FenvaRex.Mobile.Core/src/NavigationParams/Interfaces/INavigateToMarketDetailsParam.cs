/*
 * Declares a navigation parameter for market details that carries only the domain market.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Mobile.Core.NavigationParams.Interfaces
{
    public interface INavigateToMarketDetailsParam
    {
        IMarket Market
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
    }
}
