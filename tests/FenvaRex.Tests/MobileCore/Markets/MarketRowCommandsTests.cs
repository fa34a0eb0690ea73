using FenvaRex.Domain.Constants;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Host;
using FenvaRex.Mobile.Core.Actions.Markets;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.Charts;
using FenvaRex.Mobile.Core.ViewModels.Search;
using FenvaRex.Tests.MobileCore.ViewModels;
using MvvmCross;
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
            var view = (ConsoleView)Mvx.IoCProvider.Resolve<IDialogService>();
            await Mvx.IoCProvider.Resolve<INavigateToMarketsSearchAndBrowseAction>().ExecuteGuarded();
            var home = Assert.IsType<MarketsSearchAndBrowseViewModel>(await view.GetCurrentPageViewModel());
            for (var i = 0; i < 100 && !home.Items.OfType<MarketPO>().Any(); i++) await Task.Delay(50);
            var row = home.Items.OfType<MarketPO>().First();

            var menu = row.OpenMoreMenuCommand.ExecuteAsync(row);
            for (var i = 0; i < 100 && !menu.IsCompleted; i++)
            {
                view.Handle("answer 2");
                await Task.Delay(50);
            }
            FullscreenChartViewModel chart = null;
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
            var market = (await Mvx.IoCProvider.Resolve<IMarketsRepository>().GetPopularMarkets()).GetMarkets().First();
            var watchlists = Mvx.IoCProvider.Resolve<IWatchlistsService>();
            await watchlists.AddMarket((await watchlists.CreateWatchlist("Mine")).Id, market.Id);
            Mvx.IoCProvider.Resolve<IRecentMarketSearchesService>().AddMarketSearch(market.Id);
            var search = (SearchMarketsViewModel)Mvx.IoCProvider.IoCConstruct(typeof(SearchMarketsViewModel));

            search.ViewStart();
            for (var i = 0; i < 100 && search.Items?.FirstOrDefault() is not MarketPO { OnWatchlist: true }; i++) await Task.Delay(50);
            Assert.Equal((market.Id, true), (search.Items[0].Id, ((MarketPO)search.Items[0]).OnWatchlist));
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>With quick trading on, a watchlist row's tap is a quick trade request, which opens the ticket on its market.</summary>
    [Fact]
    public async Task WatchlistRowQuickTradeOpensTheTicket()
    {
        var (app, _) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var view = (ConsoleView)Mvx.IoCProvider.Resolve<IDialogService>();
            var market = (await Mvx.IoCProvider.Resolve<IMarketsRepository>().GetPopularMarkets()).GetMarkets().First();
            var watchlists = Mvx.IoCProvider.Resolve<IWatchlistsService>();
            await watchlists.AddMarket((await watchlists.CreateWatchlist("Mine")).Id, market.Id);
            await Mvx.IoCProvider.Resolve<IClientPreferencesRepository>().Save(ClientPreferencesKeys.QuickTradingEnabled, true);
            await Mvx.IoCProvider.Resolve<IMvxNavigationService>().Navigate<WatchlistsCollectionViewModel>();
            var tab = Assert.IsType<WatchlistsCollectionViewModel>(await view.GetCurrentPageViewModel());
            for (var i = 0; i < 100 && !(tab.IsInQuickTradeState && tab.CurrentWatchlistHasMarkets); i++) await Task.Delay(50);

            await tab.NavigateToTradeCommand.ExecuteAsync(tab.SelectedCollectionItem.Markets[0]);
            Assert.Equal(market.Id, Assert.IsType<TradeTicketViewModel>(await view.GetCurrentPageViewModel()).Market.Id);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }
}
