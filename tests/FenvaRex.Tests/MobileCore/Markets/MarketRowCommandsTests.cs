/*
 * Three end-to-end tests of market rows, each logging in through
 * SearchMarketsViewModelTests.StartAndLogInAsync and driving screens through the ConsoleView
 * resolved from the container. One opens a Markets-tab row's more menu and answers its second
 * option to reach the full-screen chart. One puts a popular market on a watchlist and in the
 * recent searches, then checks the search's first row reports it. One turns quick trading on and
 * taps two watchlist rows, expecting a confirmed trade and then a refused knockout trade. Each
 * test stops the app in finally.
 */
using FenvaRex.Domain.Constants;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Host;
using FenvaRex.Mobile.Core.Actions.Markets;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.Charts;
using FenvaRex.Mobile.Core.ViewModels.Search;
using FenvaRex.Mobile.Core.ViewModels.Trade;
using FenvaRex.Tests.MobileCore.ViewModels;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using SOLRIRO.Watchlists.Application.Services;
using SOLRIRO.Watchlists.Application.ViewModels;

namespace FenvaRex.Tests.MobileCore.Markets;

public class MarketRowCommandsTests
{
    /// <summary>A Markets-tab row's more menu opens; its chart option opens the market's full-screen chart.</summary>
    [Fact]
    public async Task MarketsTabRowsMoreMenuOpensTheChart()
    {
        var (app, _) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            // Resolving IDialogService yields the ConsoleView, which both shows the current screen
            // and takes typed answers.
            var view = (ConsoleView)Mvx.IoCProvider.Resolve<IDialogService>();
            await Mvx.IoCProvider.Resolve<INavigateToMarketsSearchAndBrowseAction>().ExecuteGuarded();
            var home = Assert.IsType<MarketsSearchAndBrowseViewModel>(await view.GetCurrentPageViewModel());
            // Rows load asynchronously, and the home items can hold other kinds, so this waits up
            // to about 5 seconds for the first MarketPO.
            for (var i = 0; i < 100 && !home.Items.OfType<MarketPO>().Any(); i++) await Task.Delay(50);
            var row = home.Items.OfType<MarketPO>().First();

            // Not awaited: the menu waits for an answer, so the loop below sends "answer 2" every
            // 50 ms until the command completes.
            var menu = row.OpenMoreMenuCommand.ExecuteAsync(row);
            for (var i = 0; i < 100 && !menu.IsCompleted; i++)
            {
                view.Handle("answer 2");
                await Task.Delay(50);
            }
            FullscreenChartViewModel chart = null;
            // The assignment inside the loop condition keeps the last screen seen, so chart holds
            // the full-screen chart once it appears, or null after about 5 seconds.
            for (var i = 0; i < 100 && (chart = view.Current as FullscreenChartViewModel) == null; i++) await Task.Delay(50);
            Assert.NotNull(chart);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>The search's last-searched row for a market on a watchlist says so.</summary>
    [Fact]
    public async Task LastSearchedRowSaysItIsOnAWatchlist()
    {
        var (app, _) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            // The first popular market is added both to a new watchlist "Mine" and to the recent
            // searches, so the search's last-searched list starts with it.
            var market = (await Mvx.IoCProvider.Resolve<IMarketsRepository>().GetPopularMarkets()).GetMarkets().First();
            var watchlists = Mvx.IoCProvider.Resolve<IWatchlistsService>();
            await watchlists.AddMarket((await watchlists.CreateWatchlist("Mine")).Id, market.Id);
            Mvx.IoCProvider.Resolve<IRecentMarketSearchesService>().AddMarketSearch(market.Id);
            // Built by the container rather than reached by navigation, so ViewStart is called
            // directly below to start its loading.
            var search = (SearchMarketsViewModel)Mvx.IoCProvider.IoCConstruct(typeof(SearchMarketsViewModel));

            search.ViewStart();
            // Items may be null before loading, hence the null-conditional; the loop waits until
            // the first item is a MarketPO already flagged as on a watchlist.
            for (var i = 0; i < 100 && search.Items?.FirstOrDefault() is not MarketPO { OnWatchlist: true }; i++) await Task.Delay(50);
            Assert.Equal((market.Id, true), (search.Items[0].Id, ((MarketPO)search.Items[0]).OnWatchlist));
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>With quick trading on, a watchlist row's tap places the trade at once (confirmed first with the trade's message while
    /// the client's quick-trading confirmation is on): the position is on the server and the quick-trade snackbar tells it. A trade the
    /// server refuses (a knockout market's, which has no level) is the row's error, in that snackbar.</summary>
    [Fact]
    public async Task WatchlistRowQuickTradePlacesTheTradeAndShowsItsResultOrError()
    {
        var (app, state) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var view = (ConsoleView)Mvx.IoCProvider.Resolve<IDialogService>();
            // Takes a non-knockout market for the successful trade and a knockout market for the
            // refused trade; First throws if the server state has neither.
            var (market, knockout) = (state.Prices.First(p => !p.Market.Knockout).Market, state.Prices.First(p => p.Market.Knockout).Market);
            var watchlists = Mvx.IoCProvider.Resolve<IWatchlistsService>();
            var watchlistId = (await watchlists.CreateWatchlist("Mine")).Id;
            await watchlists.AddMarket(watchlistId, market.Id);
            await watchlists.AddMarket(watchlistId, knockout.Id);
            var preferences = Mvx.IoCProvider.Resolve<IClientPreferencesRepository>();
            // Quick trading is saved before the watchlists screen opens; the loop below waits for
            // the quick-trade state and for both markets to appear in the selected watchlist.
            await preferences.Save(ClientPreferencesKeys.QuickTradingEnabled, true);
            await Mvx.IoCProvider.Resolve<IMvxNavigationService>().Navigate<WatchlistsCollectionViewModel>();
            var tab = Assert.IsType<WatchlistsCollectionViewModel>(await view.GetCurrentPageViewModel());
            for (var i = 0; i < 100 && !(tab.IsInQuickTradeState && tab.SelectedCollectionItem?.Markets.Count == 2); i++) await Task.Delay(50);

            // Not awaited yet: the tap waits on the confirmation screen, which the test submits
            // before awaiting the tap.
            var tap = tab.NavigateToTradeCommand.ExecuteAsync(tab.SelectedCollectionItem.Markets.Single(m => m.Id == market.Id));
            for (var i = 0; i < 100 && view.Current is not TradeOrderConfirmationMessageViewModel; i++) await Task.Delay(50);
            // SubmitCommand is cast to IMvxAsyncCommand so that its execution can be awaited.
            await ((IMvxAsyncCommand)Assert.IsType<TradeOrderConfirmationMessageViewModel>(view.Current).SubmitCommand).ExecuteAsync();
            await tap;
            // The server must now hold exactly one position for the logged-in user, on the tapped
            // market.
            var position = Assert.Single(state.Positions(state.FindUser("ann")));
            Assert.Equal(market.Id, position.MarketId);
            for (var i = 0; i < 100 && view.Snackbar?.Key != SnackbarKeys.QuickTradeInfoSnackbar; i++) await Task.Delay(50);
            // The message starts with the side, quantity and market name; the price after "@"
            // varies, so only this prefix is checked.
            Assert.StartsWith($"Order executed: Buy {position.Quantity} {market.Name} @ ", view.Snackbar.Message);

            // With confirmation off, the knockout tap shows no confirmation screen, so its command
            // can be awaited directly.
            await preferences.Save(ClientPreferencesKeys.QuickTradingConfirmation, false);
            var row = (IQuickTradeMarketPO)tab.SelectedCollectionItem.Markets.Single(m => m.Id == knockout.Id);
            await tab.NavigateToTradeCommand.ExecuteAsync((IMarketPO)row);
            // The server's refusal is kept as the row's ErrorMessage, and the loop below waits for
            // the same text in the snackbar.
            Assert.Equal("A knockout trade needs its knockout level.", row.ErrorMessage);
            for (var i = 0; i < 200 && view.Snackbar?.Message != row.ErrorMessage; i++) await Task.Delay(50);
            Assert.Equal((SnackbarKeys.QuickTradeInfoSnackbar, row.ErrorMessage), (view.Snackbar.Key, view.Snackbar.Message));
            // Still a single position, so the refused trade added none.
            Assert.Single(state.Positions(state.FindUser("ann")));
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }
}
