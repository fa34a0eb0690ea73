/*
 * Registers each action interface in the Core to one implementation class, through DryIoc's plain
 * generic Register with the container's default reuse. Nothing here builds an action: DryIoc
 * resolves an action's constructor dependencies only when it is first requested, so those
 * dependencies may be registered before or after this module. Every action built this way also
 * goes through the container's object initializer, which fills the IInjector interfaces it
 * implements.
 */
using FenvaRex.Mobile.Core.Actions.Charts;
using FenvaRex.Mobile.Core.Actions.Charts.Interfaces;
using FenvaRex.Mobile.Core.Actions.Commentary;
using FenvaRex.Mobile.Core.Actions.Commentary.Interfaces;
using FenvaRex.Mobile.Core.Actions.Entitlement.Interfaces;
using FenvaRex.Mobile.Core.Actions.Global;
using FenvaRex.Mobile.Core.Actions.Global.Interfaces;
using FenvaRex.Mobile.Core.Actions.InactivityTimeout;
using FenvaRex.Mobile.Core.Actions.InactivityTimeout.Interfaces;
using FenvaRex.Mobile.Core.Actions.Others;
using FenvaRex.Mobile.Core.Actions.Others.Interfaces;
using FenvaRex.Mobile.Core.Actions.Tabs.Interfaces;
using FenvaRex.Mobile.Core.Actions.Tabs.SideMenu;
using FenvaRex.Mobile.Core.Actions.Tabs.SideMenu.Interfaces;
using FenvaRex.Mobile.Core.Actions.WatchlistsActions.Interfaces;
using SOLRIRO.Shared.Infrastructure.IoC;
using FenvaRex.Mobile.Core.Actions.Markets;
using FenvaRex.Mobile.Core.Actions.Markets.Interfaces;
using FenvaRex.Mobile.Core.Actions.SmartSignals;
using FenvaRex.Mobile.Core.Actions.SmartSignals.Interfaces;
using FenvaRex.Mobile.Core.Actions.WatchlistWidget;
using FenvaRex.Mobile.Core.Actions.WatchlistWidget.Interfaces;

namespace FenvaRex.Mobile.Core.IoC.Modules
{
    /// <summary>
    /// An IModule loads its registrations into the container it is given and keeps no state of its
    /// own.
    /// </summary>
    public class ActionsModule : IModule
    {
        /// <summary>
        /// Each line pairs one interface with one class. A second registration of the same
        /// interface elsewhere falls under the container's ifAlreadyRegistered rule and does not
        /// simply replace the one made here, so a change in implementation belongs on the existing
        /// line.
        /// </summary>
        public void Load(DryIoc.IContainer container)
        {
            // The disclaimer and flyout actions, the show, back and hide flyout actions among
            // them, come first.
            container.Register<IDisclaimerAction, DisclaimerAction>();
            container.Register<IFlyoutShowAction, FlyoutShowAction>();
            container.Register<IFlyoutBackAction, FlyoutBackAction>();
            container.Register<IFlyoutHideAction, FlyoutHideAction>();
            container.Register<ITabChangedShowFlyoutAction, TabChangedShowFlyoutAction>();
            // Navigation actions: each interface maps to the class of the same name, without the
            // leading I.
            container.Register<INavigateToTradingOrderPageAction, NavigateToTradingOrderPageAction>();
            container.Register<ILandscapeChartViewSwitcherAction, LandscapeChartViewSwitcherAction>();
            container.Register<IPortraitChartViewSwitcherAction, PortraitChartViewSwitcherAction>();
            container.Register<ISelectMarketAndNavigateToMarketChartAction, SelectMarketAndNavigateToMarketChartAction>();
            container.Register<INavigateToPositionDetailsFromChartAction, NavigateToPositionDetailsFromChartAction>();
            container.Register<INavigateToCloseOrderFromChartAction, NavigateToCloseOrderFromChartAction>();
            container.Register<INavigateToCloseOrderAction, NavigateToCloseOrderAction>();
            container.Register<INavigateToTradeFromSignalAction, NavigateToTradeFromSignalAction>();
            container.Register<INavigateToWatchlistPageAction, NavigateToWatchlistPageAction>();
            container.Register<INavigateToChartPageFromWatchlistAction, NavigateToChartPageFromWatchlistAction>();
            container.Register<INavigateToTradeFromWatchlistAction, NavigateToTradeFromWatchlistAction>();
            container.Register<INavigateToOrderDetailsAction, NavigateToOrderDetailsAction>();
            container.Register<INavigateToMarketChartAction, NavigateToMarketChartAction>();
            container.Register<INavigateToMarketFinancialOverviewAction, NavigateToMarketFinancialOverviewAction>();
            container.Register<INavigateToWatchlistCreationAction, NavigateToWatchlistCreationAction>();
            // The watchlist, menu, widget and market-selection actions follow the same
            // one-interface-to-one-class pattern.
            container.Register<ITriggerWatchlistAction, TriggerWarchlistAction>();
            container.Register<IOpenSmartSignalMenuAction, OpenSmartSignalMenuAction>();
            container.Register<IOpenWatchlistMarketMenuAction, OpenWatchlistMarketMenuAction>();
            container.Register<IOpenMarketActionAction, OpenMarketActionAction>();
            container.Register<ISelectMarketAndGoToMarketChartAction, SelectMarketAndGoToMarketChartAction>();
            container.Register<ISelectMarketAction, SelectMarketAction>();
            container.Register<ISelectMarketAndNavigateToTradeAction, SelectMarketAndNavigateToTradeAction>();
            container.Register<ISelectMarketAndNavigateToCloseOrderAction, SelectMarketAndNavigateToCloseOrderAction>();
            container.Register<ISelectMarketAndNavigateToPositionDetailsAction, SelectMarketAndNavigateToPositionDetailsAction>();
            container.Register<ISelectSearchMarketAction, SelectSearchMarketAction>();
            container.Register<IOpenWatchlistWidgetAction, OpenWatchlistWidgetAction>();
            container.Register<INavigateToAddOrEditPriceAlertAction, NavigateToAddOrEditPriceAlertAction>();
            // The refresh and reapply actions close the list; the order of these lines does not
            // affect resolution.
            container.Register<IRefreshCurrencyNullStateAction, RefreshCurrencyNullStateAction>();
            container.Register<IReapplyFeatureFlagAction, ReapplyFeatureFlagAction>();
            container.Register<IRefreshTabIconsAction, RefreshTabIconsAction>();
            container.Register<IRefreshStatusBarAction, RefreshStatusBarAction>();
        }
    }
}
