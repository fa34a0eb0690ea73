using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Host;
using FenvaRex.Mobile.Core.Actions.Markets;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using MvvmCross;
using MvvmCross.Presenters;

namespace FenvaRex.Tests.MobileCore.ViewModels;

public class MarketsBrowseTests
{
    /// <summary>The markets tab opens the container-built browse home: the server's popular markets fill the list and its tags the tag tree; a later start rebuilds the list without repeats.</summary>
    [Fact]
    public async Task MarketsHomeShowsTheServersPopularMarketsAndTags()
    {
        var (app, state) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            // The domain's popular markets (kept in its tag cache between runs) are the server's popular tag's.
            var popular = (await Mvx.IoCProvider.Resolve<IMarketsRepository>().GetPopularMarkets()).GetMarkets().Select(m => m.Name).Order().ToList();
            Assert.Subset(state.Prices.Select(p => p.Market.Name).ToHashSet(), popular.ToHashSet());
            var vm = await OpenHomeAsync(popular.Count);

            Assert.Equal(popular, vm.Items.Cast<IMarketPO>().Select(m => m.Name).Order());
            Assert.Equal(["FX", "Indices", "Commodities", "Popular"], vm.TagsPO.MarketTags.Select(t => t.Name));
            vm.ViewStart();
            Assert.Equal(popular.Count, vm.Items.Count);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>Tapping a tag on the home opens the inner tag screen, whose loading rows give way to the server's markets of that tag, also on its
    /// container-built "all" tab; its popular tab loads the popular markets. The tabs are titled in the app's texts.</summary>
    [Fact]
    public async Task TappedTagOpensItsMarketsInPlaceOfTheLoadingRows()
    {
        var (app, _) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var home = await OpenHomeAsync(1);
            var view = (ConsoleView)Mvx.IoCProvider.Resolve<IMvxViewPresenter>();

            home.TagsPO.TagSelectionCommand.Execute(home.TagsPO.MarketTags.Single(t => t.Name == "Indices"));
            for (var i = 0; i < 100 && (view.Current as MarketsSearchInnerTagViewModel)?.Items.Count is not 2; i++) await Task.Delay(50);

            var inner = Assert.IsType<MarketsSearchInnerTagViewModel>(view.Current);
            Assert.Equal(["Germany 40", "UK 100"], inner.Items.Cast<IMarketPO>().Select(m => m.Name).Order());
            Assert.Equal(inner.Items, inner.CollectionItems[1].Items);
            Assert.Equal(["Popular", "All"], inner.CollectionItems.Select(tab => ((ICollectionItem)tab).Title));
            Assert.Equal(inner.CurrentNetworkState, inner.CollectionItems[1].CurrentNetworkState);
            bool PopularTabHasGold() => inner.CollectionItems[0].Items.Any(m => m.Name == "Gold");
            for (var i = 0; i < 100 && !PopularTabHasGold(); i++) await Task.Delay(50);
            Assert.True(PopularTabHasGold() && inner.PopularItems.OfType<IMarketPO>().Any(m => m.Name == "Gold"));
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    private static async Task<MarketsSearchAndBrowseViewModel> OpenHomeAsync(int markets)
    {
        await Mvx.IoCProvider.Resolve<INavigateToMarketsSearchAndBrowseAction>().ExecuteGuarded();
        var vm = Assert.IsType<MarketsSearchAndBrowseViewModel>(((ConsoleView)Mvx.IoCProvider.Resolve<IMvxViewPresenter>()).Current);
        for (var i = 0; i < 100 && (vm.Items.Count < markets || vm.TagsPO == null); i++) await Task.Delay(50);
        return vm;
    }
}
