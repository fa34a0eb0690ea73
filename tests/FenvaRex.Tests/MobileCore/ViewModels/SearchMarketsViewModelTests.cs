using FenvaRex.Host;
using FenvaRex.Mobile.Core.Actions.Login.Interfaces;
using FenvaRex.Mobile.Core.Actions.Login.Parameters;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.NavigationParams.Enums;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.Search;
using Microsoft.AspNetCore.Builder;
using FenvaRex.Tests.Streaming;
using MvvmCross;
using SOLRIRO.FenvaRex.Core.Factories.Interfaces;

namespace FenvaRex.Tests.MobileCore.ViewModels;

public class SearchMarketsViewModelTests
{
    /// <summary>The container builds the search screen (watchlist check, filter navigation, market-selected actions); a typed term shows the server's matches, and the recent searches show the last picked first.</summary>
    [Fact]
    public async Task TypedSearchShowsTheServersMatchingMarketsAsRows()
    {
        var (app, state) = await StartAndLogInAsync();
        try
        {
            var vm = (SearchMarketsViewModel)Mvx.IoCProvider.IoCConstruct(typeof(SearchMarketsViewModel));

            vm.SearchText = "usd";
            for (var i = 0; i < 100 && vm.Items == null; i++) await Task.Delay(50);

            var expected = state.Prices.Where(p => p.Market.Name.Contains("USD")).Select(p => (p.Market.Id, p.Market.Name));
            Assert.Equal(expected, vm.Items.Cast<SearchMarketPO>().Select(r => (r.Id, r.Name)));
            Assert.Equal(SearchMarketState.WithResults, vm.State);

            // Picking a row clears the search; back on the screen, the recent searches lead with the last picked market.
            var (first, last) = (vm.Items[0], vm.Items[1]);
            vm.MarketSelectedCommand.Execute(first);
            Assert.Null(vm.Items);
            vm.MarketSelectedCommand.Execute(last);
            vm.ViewStart();
            for (var i = 0; i < 100 && vm.Items == null; i++) await Task.Delay(50);
            Assert.Equal([last.Id, first.Id], vm.Items.Take(2).Select(m => m.Id));
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>The container builds the markets list (its market-selected command needs the market details action); a tag's list fills with the server's markets of that tag.</summary>
    [Fact]
    public async Task MarketsOfATagFillTheContainerBuiltMarketsList()
    {
        var (app, _) = await StartAndLogInAsync();
        try
        {
            var vm = (MarketsViewModel)Mvx.IoCProvider.IoCConstruct(typeof(MarketsViewModel));

            vm.Prepare(new NavigationBehavior<IMarketPrepareParam>(new MarketPrepareParam(DisplayMarkets.ById, "Indices", 101)));
            for (var i = 0; i < 100 && vm.Items.Count < 2; i++) await Task.Delay(50);

            Assert.Equal(["Germany 40", "UK 100"], vm.Items.Cast<IMarketPO>().Select(m => m.Name).Order());
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>The stand-in server, the host's start pointed at it, and ann logged in.</summary>
    internal static async Task<(WebApplication App, TradingServer.TradingState State)> StartAndLogInAsync(TextWriter output = null)
    {
        var (app, url, state) = await StreamingTests.StartServerAsync();
        HostStart.Start(new ConsoleView(output ?? TextWriter.Null));
        Mvx.IoCProvider.Resolve<IRestClientFactoryFactory>().CreateManagedClientFactory().UpdateConfiguration(url, url, url);
        // The log-in's streaming client takes the streaming URL from the settings: this server's.
        ((IDictionary<string, string>)Mvx.IoCProvider.Resolve<FenvaRex.Mobile.Core.Services.Interfaces.IConfigService>().Current)[FenvaRex.Mobile.Core.Config.ConfigKeys.Urls.Dralelia] = url;
        await Record.ExceptionAsync(() => Mvx.IoCProvider.Resolve<ILogInAction>().ExecuteGuarded(LogInActionParameters.User("ann", "ann-pass-1"), default));
        return (app, state);
    }
}
