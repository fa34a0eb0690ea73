/*
 * Constructs two web view tabs of a market's details: the market information tab and the Trading
 * Central widget. Each stores its prepare action, sets its localized title and calls Initialize as
 * its last step. Each gives its URL through PrepareUrl, which hands the market to that action's
 * ExecuteGuarded. The widget also carries a widget type into the action's parameter.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.MarketDetails.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.NavigationParams;
using TaskFactory = SOLRIRO.Shared.Abstractions.Factories.TaskFactory;

namespace FenvaRex.Mobile.Core.PresentationObjects.Market.Overview
{
    public partial class MarketInformationTabPO
    {
        public MarketInformationTabPO(IMarket market, TaskFactory taskFactory, IPrepareMarketInformationTabAction prepareMarketInformationTabAction)
            : base(market, taskFactory)
        {
            _prepareMarketInformationTabAction = prepareMarketInformationTabAction;
            Title = LocalizationProvider["MarketInformation"];
            // The map is made before InitializeJavaScriptEventHandlers runs, so that call does not
            // meet a null field.
            _javaScriptEventHandlers = new Dictionary<string, Action<string>>();
            InitializeJavaScriptEventHandlers();
            Initialize();
        }

        protected override Task<string> PrepareUrl() => _prepareMarketInformationTabAction.ExecuteGuarded(Market);
    }

    public partial class TradingCentralWidgetPO
    {
        public TradingCentralWidgetPO(IMarket market, TaskFactory taskFactory, IPrepareTradingCentralWidgetUrlAction prepareTradingCentralWidgetUrlAction,
            MarketTradingWidgetType marketTradingWidgetType = default)
            : base(market, taskFactory)
        {
            _prepareTradingCentralWidgetUrlAction = prepareTradingCentralWidgetUrlAction;
            // When no type is given, this is the enum's default value.
            _marketTradingWidgetType = marketTradingWidgetType;
            Title = LocalizationProvider["TradingCentral"];
            Initialize();
        }

        protected override Task<string> PrepareUrl() =>
            _prepareTradingCentralWidgetUrlAction.ExecuteGuarded(new MarketTradingWidgetPrepareParam(Market, _marketTradingWidgetType));
    }
}
