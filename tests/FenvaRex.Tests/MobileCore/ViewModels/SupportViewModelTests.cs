using FenvaRex.Host;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.Menu;
using MvvmCross;
using FenvaRex.Mobile.Core.Services.Interfaces;

namespace FenvaRex.Tests.MobileCore.ViewModels;

public class SupportViewModelTests
{
    /// <summary>The support screen's first item opens the server's help page in the secure browser; its live-chat command opens the chat page in the in-app browser.</summary>
    [Fact]
    public async Task SupportItemOpensHelpAndLiveChatOpensChatPage()
    {
        var output = new StringWriter();
        var (app, _) = await SearchMarketsViewModelTests.StartAndLogInAsync(output);
        var view = (ConsoleView)Mvx.IoCProvider.Resolve<INavigationInformationService>();
        try
        {
            var support = (SupportViewModel)Mvx.IoCProvider.IoCConstruct(typeof(SupportViewModel));
            Assert.Equal(2, support.Items.Count);

            await support.Items[0].ActionCommand.ExecuteAsync();
            Assert.Contains("(browser) https://127.0.0.1/help", output.ToString());

            await support.OpenLiveChatCommand.ExecuteAsync();
            for (var i = 0; i < 100 && (view.Current as WebBrowserViewModel)?.Url == null; i++) await Task.Delay(50);
            Assert.Equal("https://127.0.0.1/chat", ((WebBrowserViewModel)view.Current).Url);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }
}
