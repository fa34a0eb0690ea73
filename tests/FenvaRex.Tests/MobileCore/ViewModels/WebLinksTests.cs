using FenvaRex.Host;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.GetShareDealingAccount;
using MvvmCross;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;

namespace FenvaRex.Tests.MobileCore.ViewModels;

public class WebLinksTests
{
    /// <summary>Links come from the server's settings: the promo screen's start-investing opens its page, under the action's title, in the in-app browser, which its close command closes.</summary>
    [Fact]
    public async Task PromoStartInvestingOpensTheServersConfiguredPage()
    {
        var (app, _) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        var view = (ConsoleView)Mvx.IoCProvider.Resolve<INavigationInformationService>();
        try
        {
            var promo = (PromoScreenViewModel)Mvx.IoCProvider.IoCConstruct(typeof(PromoScreenViewModel));
            await promo.StartInvestingCommand.ExecuteAsync();
            for (var i = 0; i < 100 && (view.Current as WebBrowserViewModel)?.Url == null; i++) await Task.Delay(50);
            var browser = (WebBrowserViewModel)view.Current;
            Assert.Equal(("/pages/shares/start-investing", Mvx.IoCProvider.Resolve<ILocalizationProvider>()["ViewMyAccount"]), (new Uri(browser.Url).AbsolutePath, browser.Title));

            // The view's back button closes the page.
            await browser.CloseBrowserCommand.ExecuteAsync();
            Assert.NotSame(browser, view.Current);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }
}
