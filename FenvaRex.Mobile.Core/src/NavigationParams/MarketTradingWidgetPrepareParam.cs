/*
 * Pairs a market with the kind of trading widget to show for it. The market goes through
 * ThrowIfNull on construction, while the widget type is stored unchecked, so any
 * MarketTradingWidgetType value, named or not, is kept.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Shared.Libs.ExtensionMethods;

namespace FenvaRex.Mobile.Core.NavigationParams
{
    public class MarketTradingWidgetPrepareParam : IMarketTradingWidgetPrepareParam
    {
        private readonly IMarket _market;
        private readonly MarketTradingWidgetType _tradingWidgetType;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MarketTradingWidgetPrepareParam(IMarket market, MarketTradingWidgetType tradingWidgetType)
        {
            _market            = market.ThrowIfNull(nameof(market));
            _tradingWidgetType = tradingWidgetType;
        }

        public IMarket Market { [MethodImpl(MethodImplOptions.NoInlining)] get => _market; }

        public MarketTradingWidgetType TradingWidgetType { [MethodImpl(MethodImplOptions.NoInlining)] get => _tradingWidgetType; }
    }
}
