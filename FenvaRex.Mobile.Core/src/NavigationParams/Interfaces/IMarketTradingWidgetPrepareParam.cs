/*
 * Declares navigation parameters for a market trading widget: the domain market and the
 * MarketTradingWidgetType to show.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Enums;

namespace FenvaRex.Mobile.Core.NavigationParams.Interfaces
{
    public interface IMarketTradingWidgetPrepareParam
    {
        IMarket Market
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        MarketTradingWidgetType TradingWidgetType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
    }
}
