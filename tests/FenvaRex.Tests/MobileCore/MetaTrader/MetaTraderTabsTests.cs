using FenvaRex.Host;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.MetaTrader;
using FenvaRex.Tests.MobileCore.ViewModels;
using MvvmCross;
using MvvmCross.Navigation;
using MvvmCross.Presenters;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Tests.MobileCore.MetaTrader;

public class MetaTraderTabsTests
{
    /// <summary>The container builds the MetaTrader user's tabs: on resume the calendar opens the server's calendar link and add funds
    /// the server's funding link filled with the session, account and user; the news tab shows the server's headlines and opens
    /// and closes an article; the research tab shows the server's research links.</summary>
    [Fact]
    public async Task TabsOpenTheServersPagesAndHeadlines()
    {
        var (app, _) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            async Task<string> UrlAsync<T>() where T : WebBrowserViewModelBase<FenvaRex.Mobile.Core.NavigationParams.Interfaces.IWebBrowserPrepareParams>
            {
                var vm = (T)Mvx.IoCProvider.IoCConstruct(typeof(T));
                vm.ViewResume();
                for (var i = 0; i < 100 && vm.Url == null; i++) await Task.Delay(50);
                return vm.Url;
            }

            Assert.EndsWith("/pages/economic-calendar", await UrlAsync<EconomicCalendarMetaTraderViewModel>());
            var session = Mvx.IoCProvider.Resolve<ICredentialsHolderReadOnly>().CurrentSessionId;
            var account = Mvx.IoCProvider.Resolve<IUserRepository>().CurrentTradingAccountCode;
            Assert.EndsWith($"/pages/funding?session={session}&account={account}&user=ann", await UrlAsync<AddFundsMetaTraderViewModel>());

            // The News tab opens with no market: it lists the general headlines; a row opens its article and back closes it.
            await Mvx.IoCProvider.Resolve<IMvxNavigationService>().Navigate<NewsMetaTraderViewModel>();
            var news = Assert.IsType<NewsMetaTraderViewModel>(((ConsoleView)Mvx.IoCProvider.Resolve<IMvxViewPresenter>()).Current);
            news.ViewStart();
            for (var i = 0; i < 100 && !news.PresentationObject.Items.Any(); i++) await Task.Delay(50);
            Assert.Equal(3, news.PresentationObject.Items.Count());
            var article = news.PresentationObject.ArticlePO;
            await news.PresentationObject.ItemSelectedCommand.ExecuteAsync(news.PresentationObject.Items.First());
            Assert.True(article.IsVisible);
            Assert.NotEmpty(article.StoryPO.Content);
            await article.CloseCommand.ExecuteAsync();
            Assert.False(article.IsVisible);

            // The Research tab opens on the server's research links.
            await Mvx.IoCProvider.Resolve<IMvxNavigationService>().Navigate<MarketAnalysisMetaTraderViewModel>();
            var research = Assert.IsType<MarketAnalysisMetaTraderViewModel>(((ConsoleView)Mvx.IoCProvider.Resolve<IMvxViewPresenter>()).Current);
            for (var i = 0; i < 100 && research.SectionItems.Count == 0; i++) await Task.Delay(50);
            Assert.Equal(2, Assert.Single(research.SectionItems).MenuItems.Count);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }
}
