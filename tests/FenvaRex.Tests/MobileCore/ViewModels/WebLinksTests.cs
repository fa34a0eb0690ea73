using FenvaRex.Host;
using FenvaRex.Mobile.Core.Actions.Menu.Interfaces;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.GetShareDealingAccount;
using MvvmCross;
using FenvaRex.Tests.Streaming;
using FenvaRex.Mobile.Core.Actions.Login.Interfaces;
using FenvaRex.Mobile.Core.Actions.Login.Parameters;
using SOLRIRO.FenvaRex.Core.Factories.Interfaces;

namespace FenvaRex.Tests.MobileCore.ViewModels;

public class WebLinksTests
{
    /// <summary>Links come from the server's settings: the promo screen's start-investing opens its page in the in-app browser; the FAQ opens its page in the secure browser.</summary>
    [Fact]
    public async Task PromoStartInvestingAndFaqOpenTheServersConfiguredPages()
    {
        var (app, url, _) = await StreamingTests.StartServerAsync();
        var output = new StringWriter();
        var view = new ConsoleView(output);
        HostStart.Start(view);
        Mvx.IoCProvider.Resolve<IRestClientFactoryFactory>().CreateManagedClientFactory().UpdateConfiguration(url, url, url);
        await Record.ExceptionAsync(() => Mvx.IoCProvider.Resolve<ILogInAction>().ExecuteGuarded(LogInActionParameters.User("ann", "ann-pass-1"), default));
        try
        {

            var promo = (PromoScreenViewModel)Mvx.IoCProvider.IoCConstruct(typeof(PromoScreenViewModel));
            await promo.StartInvestingCommand.ExecuteAsync();
            for (var i = 0; i < 100 && (view.Current as WebBrowserViewModel)?.Url == null; i++) await Task.Delay(50);
            Assert.Equal("https://127.0.0.1/shares/start-investing", ((WebBrowserViewModel)view.Current).Url);

            await Mvx.IoCProvider.Resolve<IOpenFaqAction>().ExecuteGuarded();
            Assert.Contains("(browser) https://127.0.0.1/help", output.ToString());
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }
}
