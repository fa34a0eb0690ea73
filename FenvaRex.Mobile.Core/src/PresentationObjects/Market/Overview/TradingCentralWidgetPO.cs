/*
 * Adds two readonly fields to the partial widget class: an action that prepares the widget URL,
 * and the widget type. Being readonly, both can be set only while the object is constructed.
 */
#region Using Directives

using FenvaRex.Mobile.Core.Actions.MarketDetails.Interfaces;
using FenvaRex.Mobile.Core.Enums;

#endregion

namespace FenvaRex.Mobile.Core.PresentationObjects.Market.Overview
{
    public partial class TradingCentralWidgetPO : MarketDetailsWebViewPOBase
    {
        private readonly IPrepareTradingCentralWidgetUrlAction _prepareTradingCentralWidgetUrlAction;
        private readonly MarketTradingWidgetType _marketTradingWidgetType;
    }
}
