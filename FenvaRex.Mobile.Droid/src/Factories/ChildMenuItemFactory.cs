/*
 * Supplies the main navigation menu entries, keyed by the resource IDs of their layout text views,
 * and picks one of two fixed sets depending on whether the user is a MetaTrader user. Each
 * ChildMenuItem pairs a view model type with two drawables. Both dictionaries are built once, when
 * the class is first used, and are shared by every caller.
 */
using FenvaRex.Mobile.Core.ViewModels.MetaTrader;
using FenvaRex.Mobile.Core.ViewModels.Portfolio;
using FenvaRex.Mobile.Droid.Models;
using System.Collections.Generic;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.Markets.Application.ViewModels;
using SOLRIRO.PriceAlerts.Application.ViewModels;
using SOLRIRO.Watchlists.Application.ViewModels;

namespace FenvaRex.Mobile.Droid.Factories;

public static class ChildMenuItemFactory
{
    public const int PortfolioItem = Resource.Id.tvPortfolio;
    public const int WatchlistsItem = Resource.Id.tvWatchlists;
    public const int MarketsItem = Resource.Id.tvMarkets;
    public const int PriceAlertsItem = Resource.Id.tvPriceAlerts;
    public const int AccountItem = Resource.Id.tvAccount;
    public const int NewsItem = Resource.Id.tvNews;
    public const int CalendarItem = Resource.Id.tvCalendar;
    public const int AddFundsItem = Resource.Id.tvAddFunds;
    public const int ResearchItem = Resource.Id.tvResearch;

    /// <summary>
    /// Returns the shared dictionary itself, not a copy, so any change a caller makes to it is seen
    /// by every later call.
    /// </summary>
    public static Dictionary<int, ChildMenuItem> Create(bool isMetaTraderUser)
    {
        return isMetaTraderUser ? _metaTraderUser : _normalUsersItems;
    }

    /// <summary>
    /// The MetaTrader set holds news, calendar, add funds, research and account, and each entry
    /// passes the same drawable twice.
    /// </summary>
    private static readonly Dictionary<int, ChildMenuItem> _metaTraderUser = new Dictionary<int, ChildMenuItem>
        {
            { NewsItem, new ChildMenuItem(typeof(NewsMetaTraderViewModel), Resource.Drawable.ic_menu_page_news, Resource.Drawable.ic_menu_page_news) },
            { CalendarItem, new ChildMenuItem(typeof(EconomicCalendarMetaTraderViewModel), Resource.Drawable.ic_menu_page_calendar, Resource.Drawable.ic_menu_page_calendar ) },
            { AddFundsItem, new ChildMenuItem(typeof(AddFundsMetaTraderViewModel), Resource.Drawable.ic_menu_page_add_funds, Resource.Drawable.ic_menu_page_add_funds) },
            { ResearchItem, new ChildMenuItem(typeof(MarketAnalysisMetaTraderViewModel), Resource.Drawable.ic_menu_page_analysis, Resource.Drawable.ic_menu_page_analysis) },
            { AccountItem, new ChildMenuItem(typeof(MenuMetaTraderViewModel), Resource.Drawable.ic_menu_page_my_account, Resource.Drawable.ic_menu_page_my_account)},
        };

    /// <summary>
    /// The standard set holds portfolio, watchlists, markets, price alerts and account, and its
    /// first four entries pass a distinct _selected drawable as the second icon. AccountItem is a
    /// key in both sets but maps to a different view model, so the same menu ID opens
    /// MenuMetaTraderViewModel or MenuViewModel depending on the flag.
    /// </summary>
    private static readonly Dictionary<int, ChildMenuItem> _normalUsersItems = new Dictionary<int, ChildMenuItem>
    {
        { PortfolioItem, new ChildMenuItem(typeof(PortfolioViewModel), Resource.Drawable.ic_menu_page_portfolio, Resource.Drawable.ic_menu_page_portfolio_selected) },
        { WatchlistsItem, new ChildMenuItem(typeof(WatchlistsCollectionViewModel), Resource.Drawable.ic_menu_page_watchlists, Resource.Drawable.ic_menu_page_watchlists_selected) },
        { MarketsItem, new ChildMenuItem(typeof(MarketsSearchAndBrowseViewModel), Resource.Drawable.ic_menu_page_markets, Resource.Drawable.ic_menu_page_markets_selected) },
        { PriceAlertsItem, new ChildMenuItem(typeof(PriceAlertsViewModel), Resource.Drawable.ic_menu_page_price_alerts, Resource.Drawable.ic_menu_page_price_alerts_selected) },
        { AccountItem, new ChildMenuItem(typeof(Core.ViewModels.Menu.MenuViewModel), Resource.Drawable.ic_menu_page_my_account, Resource.Drawable.ic_menu_page_my_account) }
    };
}
