using FenvaRex.Host;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.Menu;
using MvvmCross;
using FenvaRex.Mobile.Core.Services.Interfaces;

namespace FenvaRex.Tests.MobileCore.ViewModels;

public class SupportViewModelTests
{
    /// <summary>The server serves a chat link, so the support screen shows its live-chat row first, in the FAQ's place: it opens
    /// the chat page in the in-app browser.</summary>
    [Fact]
    public async Task TheLiveChatRowOpensTheChatPage()
    {
        var (app, _) = await SearchMarketsViewModelTests.StartAndLogInAsync(new StringWriter());
        var view = (ConsoleView)Mvx.IoCProvider.Resolve<INavigationInformationService>();
        try
        {
            var support = (SupportViewModel)Mvx.IoCProvider.IoCConstruct(typeof(SupportViewModel));
            Assert.True(support.IsLiveChatButtonVisible);

            await support.Items[0].ActionCommand.ExecuteAsync();
            for (var i = 0; i < 100 && (view.Current as WebBrowserViewModel)?.Url == null; i++) await Task.Delay(50);
            Assert.EndsWith("/pages/chat", ((WebBrowserViewModel)view.Current).Url);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }
}
