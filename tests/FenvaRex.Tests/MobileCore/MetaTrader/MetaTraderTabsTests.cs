using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.MetaTrader;
using FenvaRex.Tests.MobileCore.ViewModels;
using MvvmCross;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Tests.MobileCore.MetaTrader;

public class MetaTraderTabsTests
{
    /// <summary>The container builds the MetaTrader user's tabs: on resume the calendar opens the server's calendar link and add funds
    /// the server's funding link filled with the session, account and user; the news tab shows the server's headlines.</summary>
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

            Assert.Equal("https://127.0.0.1/economic-calendar", await UrlAsync<EconomicCalendarMetaTraderViewModel>());
            var session = Mvx.IoCProvider.Resolve<ICredentialsHolderReadOnly>().CurrentSessionId;
            var account = Mvx.IoCProvider.Resolve<IUserRepository>().CurrentTradingAccountCode;
            Assert.Equal($"https://127.0.0.1/funding?session={session}&account={account}&user=ann", await UrlAsync<AddFundsMetaTraderViewModel>());

            var news = (NewsMetaTraderViewModel)Mvx.IoCProvider.IoCConstruct(typeof(NewsMetaTraderViewModel));
            news.Prepare(Mvx.IoCProvider.Resolve<IMarketFactory>().Create(0, MarketNames.News));
            news.ViewStart();
            for (var i = 0; i < 100 && !news.PresentationObject.Items.Any(); i++) await Task.Delay(50);
            Assert.Equal(3, news.PresentationObject.Items.Count());
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }
}
