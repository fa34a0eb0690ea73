/*
 * Four end-to-end tests through the logged-in host. They cover a Markets-tab row's watchlist flag
 * and sell button, and a price alert added from the alerts tab through the market search. They
 * also cover a market overview's served pages, news, watchlist flag and full-screen chart, and a
 * headline opened after a second overview is closed. Each test resolves the ConsoleView, navigates
 * or runs commands, and polls with short delays until the expected state appears. Each stops the
 * app in finally.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Host;
using FenvaRex.Mobile.Core.Interfaces;
using FenvaRex.Mobile.Core.Actions.Markets;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.PresentationObjects.Market.Overview;
using FenvaRex.Mobile.Core.PresentationObjects.News.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.PriceAlerts.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.Charts;
using FenvaRex.Mobile.Core.ViewModels.MarketDetails;
using FenvaRex.Mobile.Core.ViewModels.PriceAlerts;
using FenvaRex.Mobile.Core.ViewModels.PriceAlerts.PriceAlertDetails;
using FenvaRex.Mobile.Core.ViewModels.Search;
using FenvaRex.Tests.MobileCore.ViewModels;
using MvvmCross;
using MvvmCross.Navigation;
using SOLRIRO.Watchlists.Application.Services;

namespace FenvaRex.Tests.MobileCore.Markets;

public class MarketRowsAndOverviewTests
{
    /// <summary>A Markets-tab row says whether its market is on a watchlist, and its sell button opens the ticket on the sell side.</summary>
    [Fact]
    public async Task MarketsTabRowSaysItIsOnAWatchlistAndItsSellOpensTheTicketToSell()
    {
        var (app, _) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var view = (ConsoleView)Mvx.IoCProvider.Resolve<IDialogService>();
            // The first popular market is put on a new watchlist before the tab opens, so its row
            // is expected to load already flagged.
            var popular = (await Mvx.IoCProvider.Resolve<IMarketsRepository>().GetPopularMarkets()).GetMarkets().First();
            var watchlists = Mvx.IoCProvider.Resolve<IWatchlistsService>();
            await watchlists.AddMarket((await watchlists.CreateWatchlist("Mine")).Id, popular.Id);
            await Mvx.IoCProvider.Resolve<INavigateToMarketsSearchAndBrowseAction>().ExecuteGuarded();
            var home = Assert.IsType<MarketsSearchAndBrowseViewModel>(await view.GetCurrentPageViewModel());
            // Looks the row up again on every call instead of holding one instance, and returns
            // null until the market is listed.
            MarketPO Row() => home.Items.OfType<MarketPO>().FirstOrDefault(m => m.Id == popular.Id);
            // The comparison "!= true" treats both a missing row, which gives null, and an
            // unflagged row as not ready yet.
            for (var i = 0; i < 100 && Row()?.OnWatchlist != true; i++) await Task.Delay(50);

            var row = Row();
            Assert.True(row.OnWatchlist);
            // Awaited directly, so the ticket is the current page right after this line.
            await row.SellButtonCommand.ExecuteAsync(row);
            var ticket = Assert.IsType<TradeTicketViewModel>(await view.GetCurrentPageViewModel());
            // Compares the id and the direction as one tuple, so a single assertion reports both
            // values.
            Assert.Equal((popular.Id, Direction.Sell), (ticket.Market.Id, ticket.Direction));
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>The alerts tab's add opens the market search; the market picked there opens a new alert for it.</summary>
    [Fact]
    public async Task AlertAddedFromTheAlertsTabOpensTheNewAlertForTheMarketPickedInTheSearch()
    {
        var (app, _) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var view = (ConsoleView)Mvx.IoCProvider.Resolve<IDialogService>();
            // Built by the container rather than reached by navigation; only the add command on
            // its PresentationObject is used.
            var alerts = (PriceAlertsViewModel)Mvx.IoCProvider.IoCConstruct(typeof(PriceAlertsViewModel));
            // Execute does not wait for navigation, so the search screen is polled for below.
            alerts.PresentationObject.AddAlertCommand.Execute();
            SearchMarketsViewModel search = null;
            for (var i = 0; i < 100 && (search = view.Current as SearchMarketsViewModel) == null; i++) await Task.Delay(50);

            // Setting the text starts a search; Items stays null until results arrive, and then
            // the first result is picked.
            search.SearchText = "usd";
            for (var i = 0; i < 100 && search.Items == null; i++) await Task.Delay(50);
            var picked = search.Items[0];
            search.MarketSelectedCommand.Execute(picked);
            PriceAlertDetailsViewModel alert = null;
            for (var i = 0; i < 100 && (alert = view.Current as PriceAlertDetailsViewModel) == null; i++) await Task.Delay(50);

            // The new alert must be for the picked market and must record that it was opened from
            // the market search.
            Assert.Equal((picked.Id, true), (alert.MarketId, alert.IsNavigatedFromSearchMarket));
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>A market's overview has its chart, information, research, news and alerts tabs: the news tab lists the market's headlines,
    /// the information and research pages are served by the server, the overview says the market is on a watchlist, and the chart opens full screen.</summary>
    [Fact]
    public async Task OverviewShowsTheMarketsNewsAndServedPagesAndItsChartOpensFullScreen()
    {
        var (app, _) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var view = (ConsoleView)Mvx.IoCProvider.Resolve<IDialogService>();
            // Reads the market with this fixed id from the server; the headline asserted below is
            // the one listed for it.
            var market = await Mvx.IoCProvider.Resolve<IMarketsRepository>().GetMarketById(400494179);
            var watchlists = Mvx.IoCProvider.Resolve<IWatchlistsService>();
            await watchlists.AddMarket((await watchlists.CreateWatchlist("Mine")).Id, market.Id);
            // Opens the overview with the market passed in its prepare params.
            await Mvx.IoCProvider.Resolve<IMvxNavigationService>().Navigate<MarketOverviewViewModel, IMarketOverviewPrepareParams>(new MarketOverviewPrepareParams(market));
            var overview = Assert.IsType<MarketOverviewViewModel>(await view.GetCurrentPageViewModel());
            var tabs = overview.TabsPO.CollectionItems;
            var (information, research, news) = (tabs.OfType<MarketInformationTabPO>().Single(), tabs.OfType<TradingCentralWidgetPO>().Single(), tabs.OfType<INewsPO>().Single());
            // The shown market is reached through IMarketPOOwner and cast to MarketPO so its
            // OnWatchlist flag can be read.
            var shown = (MarketPO)((IMarketPOOwner)overview).Market;
            // Allows up to 200 polls, about 10 seconds, because four things load separately: both
            // page urls, the news list and the watchlist flag.
            for (var i = 0; i < 200 && (information.Url == null || research.Url == null || !news.Items.Any() || !shown.OnWatchlist); i++) await Task.Delay(50);

            Assert.Equal(["UK 100 opens higher on miners"], news.Items.Select(h => h.Title));
            Assert.True(shown.OnWatchlist);
            // The page fetched from the information url must name the market's id.
            Assert.Contains($"market={market.Id}", await new HttpClient().GetStringAsync(information.Url));
            // The research url must point at the loopback address, where the test's server
            // listens.
            Assert.StartsWith("http://127.0.0.1:", research.Url);
            Assert.Contains($"market={market.Id}", await new HttpClient().GetStringAsync(research.Url));
            await tabs.OfType<MarketDetailsPO>().Single().OpenFullscreenMarketChartCommand.ExecuteAsync(true);
            Assert.IsType<FullscreenChartViewModel>(await view.GetCurrentPageViewModel());
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>The Gold overview's menu opens a second overview and back closes it: a headline tapped on the Gold overview opens in its own list.</summary>
    [Fact]
    public async Task HeadlineTappedAfterASecondOverviewClosedOpensInItsOwnList()
    {
        var (app, _) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var view = (ConsoleView)Mvx.IoCProvider.Resolve<IDialogService>();
            // Another fixed market id, whose overview the test holds as gold.
            var market = await Mvx.IoCProvider.Resolve<IMarketsRepository>().GetMarketById(400516270);
            await Mvx.IoCProvider.Resolve<IMvxNavigationService>().Navigate<MarketOverviewViewModel, IMarketOverviewPrepareParams>(new MarketOverviewPrepareParams(market));
            var gold = Assert.IsType<MarketOverviewViewModel>(await view.GetCurrentPageViewModel());
            // The news list and the shown market are taken from the first overview before the
            // second one opens, so later checks use the first overview's objects.
            var news = gold.TabsPO.CollectionItems.OfType<INewsPO>().Single();
            var shown = (MarketPO)((IMarketPOOwner)gold).Market;
            // Not awaited: the menu waits for an answer, so "answer 3" is sent every 50 ms until
            // the command completes.
            var menu = shown.OpenMoreMenuCommand.ExecuteAsync(shown);
            for (var i = 0; i < 100 && !menu.IsCompleted; i++)
            {
                view.Handle("answer 3");
                await Task.Delay(50);
            }
            // Waits for the second overview to replace the first one before going back.
            for (var i = 0; i < 100 && view.Current == gold; i++) await Task.Delay(50);
            view.Handle("back");
            // Going back must make the first overview current again, and its news must have
            // loaded, before a headline is tapped.
            for (var i = 0; i < 100 && (view.Current != gold || !news.Items.Any()); i++) await Task.Delay(50);

            await news.ItemSelectedCommand.ExecuteAsync(news.Items.First());
            // The article is shown in the first overview's own news list, so the closed second
            // overview did not take the selection.
            Assert.True(news.ArticlePO.IsVisible);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }
}
