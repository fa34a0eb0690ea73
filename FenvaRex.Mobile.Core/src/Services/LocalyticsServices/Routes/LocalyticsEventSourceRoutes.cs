/*
 * Holds, for each analytics event name, the navigation routes that the event-source service
 * compares against the navigation history. Each event name maps to a list of RouteInfo entries.
 * Each entry pairs a source value with an ordered series of Step entries, and each step names a
 * screen and sometimes an action. The matcher takes the first history entry and picks the first
 * route, in list order, whose step 0 matches it. That route's source is kept. Later steps only
 * decide when matching stops, never which source comes back, so the first step of each route and
 * the order of routes decide the result.
 */
using System.Collections.Generic;
using FenvaRex.Mobile.Core.Enums;

namespace FenvaRex.Mobile.Core.Services.LocalyticsServices.Routes
{
  /// <summary>
  /// Maps each analytics event name to the screen paths that can lead to it. RecordLocalyticsEvent
  /// throws for any event name that is missing from this table.
  /// </summary>
  public static class LocalyticsEventSourceRoutes
  {
    /// <summary>
    /// Each value is a property getter, so a new list is built when this initializer runs, which
    /// happens only once.
    /// </summary>
    public static readonly Dictionary<string, List<RouteInfo>> Routes =
      new Dictionary<string, List<RouteInfo>>
      {
        ["Chart-Opened"] = ChartOpened,
        ["Edit-Order"] = EditOrder,
        ["Edit-Position"] = EditPosition,
        ["Manage-Watchlist"] = ManageWatchlist,
        ["Market-View"] = MarketView,
        ["Order-Placed"] = OrderPlaced,
        ["Position-Closed-Partial"] = PositionClosedPartial,
        ["Price-Alert-Created"] = PriceAlertCreated,
        ["Trade-Placed"] = TradePlaced,
        ["Watchlist-Creation"] = WatchlistCreation,
        ["Watchlist-Update"] = WatchlistUpdate,
        ["Watchlist-Deletion"] = WatchlistDeletion,
        ["Add-To-Watchlist"] = AddToWatchlist
      };

    /// <summary>
    /// The first two routes share step 0, Markets with ToggleWatchlistItem. A history that starts
    /// there always resolves to the first of them and gives Markets. In the same way, the two
    /// routes that start at WatchlistMarketViewModel with AddMarket resolve to the earlier one, and
    /// both give Favourite.
    /// </summary>
    private static List<RouteInfo> AddToWatchlist
    {
      get
      {
        // Step 0 is compared with the first history entry, step 1 with the next, and so on. A Step
        // without an action matches any action name.
        return new List<RouteInfo>
        {
          new(
            source: EventSourceEnum.Markets,
            new Step("Markets", "ToggleWatchlistItem"),
            new Step("AddMarketViewModel"),
            new Step("WatchlistsSettingsViewModel")
          ),
          new(
            source: EventSourceEnum.Favourite,
            new Step("Markets", "ToggleWatchlistItem"),
            new Step("CreateWatchlistViewModel"),
            new Step("WatchlistsSettingsViewModel")
          ),
          new(
            source: EventSourceEnum.Favourite,
            new Step("WatchlistMarketViewModel", "AddMarket"),
            new Step("EditWatchlistMarketsViewModel"),
            new Step("CreateWatchlistViewModel"),
            new Step("WatchlistsSettingsViewModel")
          ),
          new(
            source: EventSourceEnum.Favourite,
            new Step("WatchlistMarketViewModel", "AddMarket"),
            new Step("EditWatchlistMarketsViewModel"),
            new Step("EditWatchlistViewModel"),
            new Step("WatchlistsSettingsViewModel")
          ),
          new(
            source: EventSourceEnum.PositionAddMarket,
            new Step("PositionViewModel", ""),
            new Step("PositionAddMarketViewModel"),
            new Step("PositionSearchView"),
            new Step("PositionsViewModel"),
            new Step("MainTabViewModel")
          ),
          new(
            source: EventSourceEnum.OrderAddMarket,
            new Step("OrderViewModel", ""),
            new Step("OrderAddMarketViewModel"),
            new Step("OrdersViewModel")
          )
        };
      }
    }

    /// <summary>
    /// Every route here ends at ChartViewModel, and each step 0 differs in screen or action, so the
    /// first history entry alone picks the route. For example, PositionViewModel with ShowChart
    /// matches only the fifth route, because the fourth names a different action on the same
    /// screen.
    /// </summary>
    private static List<RouteInfo> ChartOpened
    {
      get
      {
        // A step's action is compared for equality with the history entry's action name unless the
        // step's action is null. This lets two routes on the same screen be told apart by action
        // alone. The screen name must equal the entry's view model name exactly.
        return new List<RouteInfo>
        {
          new(
            source: EventSourceEnum.Markets,
            new Step("Markets", "ShowChartView"),
            new Step("ChartViewModel")
          ),
          new(
            source: EventSourceEnum.MarketChart,
            new Step("MarketViewModel", "ShowChartView"),
            new Step("ChartViewModel")
          ),
          new(
            source: EventSourceEnum.Favourite,
            new Step("WatchlistMarketViewModel", "ShowChartView"),
            new Step("ChartViewModel")
          ),
          new(
            source: EventSourceEnum.PositionMarketViewChart,
            new Step("PositionViewModel", ""),
            new Step("MarketViewModel", "ShowChartView"),
            new Step("ChartViewModel")
          ),
          new(
            source: EventSourceEnum.PositionsPriceChart,
            new Step("PositionViewModel", "ShowChart"),
            new Step("ChartViewModel")
          )
        };
      }
    }

    /// <summary>
    /// The three routes differ at step 0: OrderViewModel, MarketViewModel with OpenOrder, and
    /// WatchlistMarketViewModel with OpenOrder. A history whose first entry is MarketViewModel with
    /// any other action matches none of them. The source then stays Unknown and the expected routes
    /// are passed to LogError.
    /// </summary>
    private static List<RouteInfo> EditOrder
    {
      get
      {
        return new List<RouteInfo>
        {
          new(
            source: EventSourceEnum.OrdersList,
            new Step("OrderViewModel", ""),
            new Step("EditOrderViewModel"),
            new Step("OrdersViewModel")
          ),
          new(
            source: EventSourceEnum.MarketOrder,
            new Step("MarketViewModel", "OpenOrder"),
            new Step("EditOrderViewModel")
          ),
          new(
            source: EventSourceEnum.Favourite,
            new Step("WatchlistMarketViewModel", "OpenOrder"),
            new Step("EditOrderViewModel")
          )
        };
      }
    }

    /// <summary>
    /// Follows the EditOrder table but for positions. The list route starts at PositionViewModel
    /// and continues through EditPositionViewModel, PositionsViewModel and MainTabViewModel. The
    /// market and watchlist routes are picked by the OpenPosition action on their screens.
    /// </summary>
    private static List<RouteInfo> EditPosition
    {
      get
      {
        return new List<RouteInfo>
        {
          new(
            source: EventSourceEnum.PositionsList,
            new Step("PositionViewModel", ""),
            new Step("EditPositionViewModel"),
            new Step("PositionsViewModel"),
            new Step("MainTabViewModel")
          ),
          new(
            source: EventSourceEnum.MarketPosition,
            new Step("MarketViewModel", "OpenPosition"),
            new Step("EditPositionViewModel")
          ),
          new(
            source: EventSourceEnum.Favourite,
            new Step("WatchlistMarketViewModel", "OpenPosition"),
            new Step("EditPositionViewModel")
          )
        };
      }
    }

    /// <summary>
    /// Both routes share their first two steps and their source. Trace for the history
    /// WatchlistsSettingsViewModel with EditWatchlist, then EditWatchlistViewModel, then
    /// EditWatchlistMarketsViewModel: the first route matches at steps 0 and 1. At step 2 it is too
    /// short, so Find returns the second route instead. The loop stops there and keeps the first
    /// route's Favourite source.
    /// </summary>
    private static List<RouteInfo> ManageWatchlist
    {
      get
      {
        return new List<RouteInfo>
        {
          new(
            source: EventSourceEnum.Favourite,
            new Step(
              source: "WatchlistsSettingsViewModel",
              action: "EditWatchlist",
              dataSourceAsVmName: true
            ),
            new Step("EditWatchlistViewModel")
          ),
          new(
            source: EventSourceEnum.Favourite,
            new Step(
              source: "WatchlistsSettingsViewModel",
              action: "EditWatchlist",
              dataSourceAsVmName: true
            ),
            new Step("EditWatchlistViewModel"),
            new Step("EditWatchlistMarketsViewModel")
          )
        };
      }
    }

    /// <summary>
    /// Each route has a different screen at step 0, so the first history entry's screen and action
    /// decide the source. For the Markets and Favourite routes, a matching screen with an action
    /// other than ShowMarketView matches nothing.
    /// </summary>
    private static List<RouteInfo> MarketView
    {
      get
      {
        return new List<RouteInfo>
        {
          new(
            source: EventSourceEnum.Markets,
            new Step("Markets", "ShowMarketView"),
            new Step("MarketViewModel")
          ),
          new(
            source: EventSourceEnum.Favourite,
            new Step("WatchlistMarketViewModel", "ShowMarketView"),
            new Step("MarketViewModel")
          ),
          new(source: EventSourceEnum.OrdersMarketView, new Step("OrderViewModel", ""), new Step("MarketViewModel")),
          new(
            source: EventSourceEnum.PositionsMarketView,
            new Step("PositionViewModel", ""),
            new Step("MarketViewModel")
          ),
          new(source: EventSourceEnum.BannerMarketView, new Step("HomeViewModel", ""), new Step("MarketViewModel"))
        };
      }
    }

    /// <summary>
    /// The OrdersList route has the same steps as the one in EditOrder, so that history gives
    /// OrdersList for either event. Which list is searched depends only on the event name passed
    /// in.
    /// </summary>
    private static List<RouteInfo> OrderPlaced
    {
      get
      {
        return new List<RouteInfo>
        {
          new(
            source: EventSourceEnum.OrdersList,
            new Step("OrderViewModel", ""),
            new Step("EditOrderViewModel"),
            new Step("OrdersViewModel")
          ),
          new(
            source: EventSourceEnum.Order,
            new Step("MarketViewModel", "PlaceOrderAction"),
            new Step("OrderViewModel")
          )
        };
      }
    }

    /// <summary>
    /// The first route's step 0 has no action, so an EditPositionViewModel entry at the start of
    /// the history selects PositionTradeAggregate whatever its action. The second and third routes
    /// share step 0 and their source. A ClosedPositionItemViewModel entry with NavigateTradeDetail
    /// therefore gives PositionClosedTradeAggregate whichever continuation follows.
    /// </summary>
    private static List<RouteInfo> PositionClosedPartial
    {
      get
      {
        return new List<RouteInfo>
        {
          new(
            source: EventSourceEnum.PositionTradeAggregate,
            new Step("EditPositionViewModel"),
            new Step("PositionViewModel", ""),
            new Step("PositionsViewModel"),
            new Step("MainTabViewModel")
          ),
          new(
            source: EventSourceEnum.PositionClosedTradeAggregate,
            new Step("ClosedPositionItemViewModel", "NavigateTradeDetail"),
            new Step("PositionViewModel", ""),
            new Step("PositionsViewModel"),
            new Step("MainTabViewModel")
          ),
          new(
            source: EventSourceEnum.PositionClosedTradeAggregate,
            new Step("ClosedPositionItemViewModel", "NavigateTradeDetail"),
            new Step("TradeDetailViewModel")
          )
        };
      }
    }

    /// <summary>
    /// Markets and Favourite are picked by the SetPriceAlert action on their screens. The position
    /// route starts at PositionViewModel and passes through MarketViewModel before it reaches
    /// TimeInForceViewModel.
    /// </summary>
    private static List<RouteInfo> PriceAlertCreated
    {
      get
      {
        return new List<RouteInfo>
        {
          new(source: EventSourceEnum.Markets, new Step("Markets", "SetPriceAlert"), new Step("TimeInForceViewModel")),
          new(
            source: EventSourceEnum.Favourite,
            new Step("WatchlistMarketViewModel", "SetPriceAlert"),
            new Step("TimeInForceViewModel")
          ),
          new(
            source: EventSourceEnum.PositionMarketPriceAlert,
            new Step("PositionViewModel", ""),
            new Step("MarketViewModel"),
            new Step("TimeInForceViewModel")
          )
        };
      }
    }

    /// <summary>
    /// Built the same way as PriceAlertCreated, with ShowMarketBasedAction as the deciding action
    /// and TicketViewModel as the last screen.
    /// </summary>
    private static List<RouteInfo> TradePlaced
    {
      get
      {
        return new List<RouteInfo>
        {
          new(
            source: EventSourceEnum.Markets,
            new Step("Markets", "ShowMarketBasedAction"),
            new Step("TicketViewModel")
          ),
          new(
            source: EventSourceEnum.Favourite,
            new Step("WatchlistMarketViewModel", "ShowMarketBasedAction"),
            new Step("TicketViewModel")
          ),
          new(
            source: EventSourceEnum.PositionMarketPlaceTradeAgain,
            new Step("PositionViewModel", ""),
            new Step("MarketViewModel"),
            new Step("TicketViewModel")
          )
        };
      }
    }

    /// <summary>
    /// Trace for a history that starts CreateWatchlistViewModel, then WatchlistMapFragment with
    /// AddMarkets. Step 0 returns the second route, the first one in list order on that screen. At
    /// step 1, Find returns the third route, which differs, so the loop stops and keeps the second
    /// route. All four routes on that screen give Favourite. AddMarketViewModel, PositionSearchView
    /// and OrderAddMarketViewModel each start exactly one route.
    /// </summary>
    private static List<RouteInfo> WatchlistCreation
    {
      get
      {
        return new List<RouteInfo>
        {
          new(
            source: EventSourceEnum.Markets,
            new Step("AddMarketViewModel"),
            new Step("WatchlistsSettingsViewModel")
          ),
          new(
            source: EventSourceEnum.Favourite,
            new Step("CreateWatchlistViewModel"),
            new Step("WatchlistsSettingsViewModel")
          ),
          new(
            source: EventSourceEnum.Favourite,
            new Step("CreateWatchlistViewModel"),
            new Step("WatchlistMapFragment", "AddMarkets"),
            new Step("SelectMapMarketsViewModel"),
            new Step("EditWatchlistMarketsViewModel"),
            new Step("WatchlistsSettingsViewModel")
          ),
          new(
            source: EventSourceEnum.Favourite,
            new Step("CreateWatchlistViewModel"),
            new Step("WatchlistMapFragment", "AddMarkets"),
            new Step("SelectMapMarketsViewModel"),
            new Step("EditWatchlistMarketsViewModel"),
            new Step("EditWatchlistViewModel"),
            new Step("WatchlistsSettingsViewModel")
          ),
          new(
            source: EventSourceEnum.Favourite,
            new Step("CreateWatchlistViewModel"),
            new Step("WatchlistMapFragment", "AddMarkets"),
            new Step("SelectMapMarketsViewModel"),
            new Step("EditWatchlistMarketsViewModel"),
            new Step("EditWatchlistViewModel"),
            new Step("EditWatchlistMarketsViewModel"),
            new Step("WatchlistsSettingsViewModel")
          ),
          new(
            source: EventSourceEnum.PositionAddMarket,
            new Step("PositionSearchView"),
            new Step("PositionsViewModel"),
            new Step("MainTabViewModel")
          ),
          new(source: EventSourceEnum.OrderAddMarket, new Step("OrderAddMarketViewModel"), new Step("OrdersViewModel"))
        };
      }
    }

    /// <summary>
    /// The two deletion routes start on different screens, each with its own action, and both give
    /// Favourite.
    /// </summary>
    private static List<RouteInfo> WatchlistDeletion
    {
      get
      {
        return new List<RouteInfo>
        {
          new(
            source: EventSourceEnum.Favourite,
            new Step("WatchlistMarketViewModel", "RemoveFromWatchlist"),
            new Step("RemoveFromWatchlistViewModel")
          ),
          new(
            source: EventSourceEnum.Favourite,
            new Step("WatchlistsSettingsViewModel", "DeleteWatchlist", dataSourceAsVmName: true),
            new Step("DeleteWatchlistViewModel")
          )
        };
      }
    }

    /// <summary>
    /// Order matters here. A history that starts at CreateWatchlistViewModel matches the first
    /// route, whose step 0 has no action, so the result is Markets even though several later
    /// Favourite routes start on the same screen. In the same way, EditWatchlistViewModel at step 0
    /// gives Markets through the second route.
    /// </summary>
    private static List<RouteInfo> WatchlistUpdate
    {
      get
      {
        // Three routes start at WatchlistMarketViewModel and are told apart by action. Two use
        // MoveOverview, with the shorter one first in the list, and one uses ShowWatchlistList.
        // Routes that start at WatchlistMapFragment need the UpdateLocationsOrder action at step
        // 0, and the route starting at WatchlistsSettingsViewModel needs EditWatchlist.
        return new List<RouteInfo>
        {
          new(
            source: EventSourceEnum.Markets,
            new Step("CreateWatchlistViewModel"),
            new Step("AddMarketViewModel"),
            new Step("WatchlistsSettingsViewModel")
          ),
          new(
            source: EventSourceEnum.Markets,
            new Step("EditWatchlistViewModel"),
            new Step("AddMarketViewModel"),
            new Step("WatchlistsSettingsViewModel")
          ),
          new(
            source: EventSourceEnum.Favourite,
            new Step("CreateWatchlistViewModel"),
            new Step("WatchlistsSettingsViewModel")
          ),
          new(
            source: EventSourceEnum.Favourite,
            new Step("CreateWatchlistViewModel"),
            new Step("WatchlistMapFragment", "UpdateLocationsOrder"),
            new Step("WatchlistsSettingsViewModel")
          ),
          new(
            source: EventSourceEnum.Favourite,
            new Step("WatchlistMapFragment", "UpdateLocationsOrder"),
            new Step("EditWatchlistViewModel"),
            new Step("WatchlistsSettingsViewModel")
          ),
          new(
            source: EventSourceEnum.Favourite,
            new Step("CreateWatchlistViewModel"),
            new Step("WatchlistMapFragment", "AddMarkets"),
            new Step("SelectMapMarketsViewModel"),
            new Step("EditWatchlistMarketsViewModel"),
            new Step("WatchlistsSettingsViewModel")
          ),
          new(
            source: EventSourceEnum.Favourite,
            new Step("CreateWatchlistViewModel"),
            new Step("WatchlistMapFragment", "AddMarkets"),
            new Step("SelectMapMarketsViewModel"),
            new Step("EditWatchlistMarketsViewModel"),
            new Step("EditWatchlistViewModel"),
            new Step("WatchlistsSettingsViewModel")
          ),
          new(
            source: EventSourceEnum.Favourite,
            new Step("CreateWatchlistViewModel"),
            new Step("WatchlistMapFragment", "AddMarkets"),
            new Step("SelectMapMarketsViewModel"),
            new Step("EditWatchlistMarketsViewModel"),
            new Step("EditWatchlistViewModel"),
            new Step("EditWatchlistMarketsViewModel"),
            new Step("WatchlistsSettingsViewModel")
          ),
          new(
            source: EventSourceEnum.Favourite,
            new Step("WatchlistMarketViewModel", "MoveOverview"),
            new Step("WatchlistViewModel")
          ),
          new(
            source: EventSourceEnum.Favourite,
            new Step("WatchlistMarketViewModel", "MoveOverview"),
            new Step("WatchlistViewModel"),
            new Step("EditWatchlistMarketsViewModel")
          ),
          new(
            source: EventSourceEnum.Favourite,
            new Step("WatchlistsSettingsViewModel", "EditWatchlist", dataSourceAsVmName: true),
            new Step("EditWatchlistViewModel"),
            new Step("WatchlistMapFragment", "UpdateLocationsOrder"),
            new Step("WatchlistsSettingsViewModel")
          ),
          new(
            source: EventSourceEnum.Favourite,
            new Step("WatchlistMarketViewModel", "ShowWatchlistList"),
            new Step("EditWatchlistMarketsViewModel")
          ),
          new(
            source: EventSourceEnum.PositionAddMarket,
            new Step("PositionSearchView"),
            new Step("PositionsViewModel"),
            new Step("MainTabViewModel")
          ),
          new(source: EventSourceEnum.OrderAddMarket, new Step("OrderAddMarketViewModel"), new Step("OrdersViewModel"))
        };
      }
    }
  }
}
