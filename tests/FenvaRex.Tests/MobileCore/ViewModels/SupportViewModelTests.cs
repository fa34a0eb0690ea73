using FenvaRex.Host;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.Menu;
using MvvmCross;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Tests.MobileCore.Account;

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

    /// <summary>A user served no chat link (cody): the Account tab's help screen lists the FAQ row first, and it opens the help and
    /// support page in the secure browser.</summary>
    [Fact]
    public async Task WithoutLiveChatTheFaqRowOpensTheHelpPage()
    {
        var output = new ConsoleOutput();
        var (server, view, _) = await AccountTests.LogInAnnAsync("cody", output.Writer);
        try
        {
            for (var i = 0; i < 200 && view.Current is not ShellViewModel; i++) await Task.Delay(100);
            view.Handle("tab 5");
            var menu = Assert.IsType<MenuViewModel>(view.Current);
            for (var i = 0; i < 100 && menu.Items.Count == 0; i++) await Task.Delay(50);
            view.Handle("row 2 run SupportMenuItem.ActionCommand");
            for (var i = 0; i < 100 && view.Current is not SupportViewModel; i++) await Task.Delay(50);
            var support = Assert.IsType<SupportViewModel>(view.Current);
            Assert.Equal("Help and FAQ", support.Items[0].Text);

            await support.Items[0].ActionCommand.ExecuteAsync();
            Assert.Contains($"(browser) {server.Urls.First()}/pages/help", output.ToString());
        }
        finally
        {
            await server.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }
}
