using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.Storage;
using FenvaRex.Mobile.Core.ViewModels;
using MvvmCross;

namespace FenvaRex.Tests.MobileCore.ViewModels;

public class NewsViewModelTests
{
    /// <summary>The container builds the news screen; prepared with the News market it shows all the server's headlines in its region, for one market only that market's;
    /// a selected headline opens its article with the story text and stays read for the user, and the article closes.</summary>
    [Fact]
    public async Task PreparedNewsShowsTheServersHeadlinesAndASelectedOneOpensItsArticle()
    {
        var (app, _) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        Settings.ReadNews = new();
        try
        {
            async Task<NewsViewModel> ShowAsync(int marketId, string name)
            {
                var vm = (NewsViewModel)Mvx.IoCProvider.IoCConstruct(typeof(NewsViewModel));
                vm.Prepare(Mvx.IoCProvider.Resolve<IMarketFactory>().Create(marketId, name));
                vm.ViewStart();
                for (var i = 0; i < 100 && !vm.PresentationObject.Items.Any(); i++) await Task.Delay(50);
                return vm;
            }

            Assert.Equal(["UK 100 opens higher on miners"], (await ShowAsync(400494179, "UK 100")).PresentationObject.Items.Select(h => h.Title));
            var news = (await ShowAsync(0, MarketNames.News)).PresentationObject;
            Assert.Equal(["Euro steadies ahead of the central bank meeting", "UK 100 opens higher on miners", "Gold near record as yields slip"], news.Items.Select(h => h.Title));

            var headline = news.Items.First();
            await news.ItemSelectedCommand.ExecuteAsync(headline);
            Assert.True(news.ArticlePO.IsVisible && headline.IsReadByUser);
            Assert.Equal("The euro held its ground against the dollar as traders waited for the rate decision.", news.ArticlePO.StoryPO.Content);

            await news.ArticlePO.CloseCommand.ExecuteAsync();
            Assert.False(news.ArticlePO.IsVisible);
            Assert.Equal([true, false, false], (await ShowAsync(0, MarketNames.News)).PresentationObject.Items.Select(h => h.IsReadByUser));
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }
}
