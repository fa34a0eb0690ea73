using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Host;
using FenvaRex.Mobile.Core.ViewModels.AppSettings;
using FenvaRex.Tests.MobileCore.Account;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.LogIn;
using FenvaRex.Mobile.Core.ViewModels.Menu;
using FenvaRex.Mobile.Core.ViewModels.MetaTrader;
using FenvaRex.Tests.MobileCore.ViewModels;
using MvvmCross;

namespace FenvaRex.Tests.MobileCore.Menu;

public class AccountTabTests
{
    /// <summary>The container builds the Account tab (and the MetaTrader user's): its header opens help, the ledger report item its
    /// screen, add funds the server's funding page, and the footer logs out to the log-in screen.</summary>
    [Fact]
    public async Task AccountTabItemsOpenTheirScreensAndLogOut()
    {
        var output = new ConsoleOutput();
        var (app, _) = await SearchMarketsViewModelTests.StartAndLogInAsync(output.Writer);
        var view = (ConsoleView)Mvx.IoCProvider.Resolve<INavigationInformationService>();
        try
        {
            var menu = (MenuViewModel)Mvx.IoCProvider.IoCConstruct(typeof(MenuViewModel));
            for (var i = 0; i < 100 && menu.Items.Count == 0; i++) await Task.Delay(50);
            var items = menu.Items.SelectMany(s => s.MenuItems).ToList();
            var metaTrader = (MenuMetaTraderViewModel)Mvx.IoCProvider.IoCConstruct(typeof(MenuMetaTraderViewModel));
            for (var i = 0; i < 100 && metaTrader.Items.Count == 0; i++) await Task.Delay(50);
            Assert.Equal(menu.Items.Count, metaTrader.Items.Count);

            await items.OfType<IMenuHeaderPO>().Single().SupportMenuItem.ActionCommand.ExecuteAsync();
            Assert.IsType<SupportViewModel>(view.Current);

            var addFunds = items.OfType<IMenuItemPO>().Single(item => item.Text == "Add funds");
            await addFunds.ActionCommand.ExecuteAsync();
            Assert.Contains("/pages/funding?session=", output.ToString());

            await items.OfType<IMenuItemPO>().Single(item => item.Text == "Ledger report").ActionCommand.ExecuteAsync();
            Assert.IsType<LedgerReportViewModel>(view.Current);

            // The log-out asks first; yes logs out.
            var loggingOut = items.OfType<IMenuFooterPO>().Single().LogOutCommand.ExecuteAsync();
            for (var i = 0; i < 100 && !output.ToString().Contains("Are you sure you want to log out?"); i++) await Task.Delay(50);
            view.Handle("answer 1");
            await loggingOut;
            for (var i = 0; i < 100 && view.Current is not InitialLoginViewModel; i++) await Task.Delay(50);
            Assert.IsType<InitialLoginViewModel>(view.Current);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>On the console's Account tab, the header's entries (inbox, help, settings) show under its row, and a typed line runs one.</summary>
    [Fact]
    public async Task TheConsolesAccountHeaderOpensSettings()
    {
        var (app, _) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        var view = (ConsoleView)Mvx.IoCProvider.Resolve<INavigationInformationService>();
        try
        {
            for (var i = 0; i < 200 && view.Current is not ShellViewModel; i++) await Task.Delay(100);
            view.Handle("tab 5");
            var menu = Assert.IsType<MenuViewModel>(view.Current);
            for (var i = 0; i < 100 && menu.Items.Count == 0; i++) await Task.Delay(50);

            view.Handle("row 2 run SettingsMenuItem.ActionCommand");
            for (var i = 0; i < 100 && view.Current is not SettingsViewModel; i++) await Task.Delay(50);
            Assert.IsType<SettingsViewModel>(view.Current);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>The server serves the chasing-returns settings, so the Account tab lists the item: it opens the performance page,
    /// in the brand's style and the device's time zone, in the in-app browser.</summary>
    [Fact]
    public async Task TheChasingReturnsItemOpensThePerformancePage()
    {
        var (server, view, _) = await AccountTests.LogInAnnAsync();
        try
        {
            var menu = (MenuViewModel)Mvx.IoCProvider.IoCConstruct(typeof(MenuViewModel));
            for (var i = 0; i < 100 && menu.Items.Count == 0; i++) await Task.Delay(50);
            var item = menu.Items.SelectMany(s => s.MenuItems).OfType<IMenuItemPO>().Single(item => item.Text == "Chasing returns");

            await item.ActionCommand.ExecuteAsync();
            for (var i = 0; i < 100 && (view.Current as WebBrowserViewModel)?.Url == null; i++) await Task.Delay(50);
            Assert.Contains("/pages/performance?style=FenvaRex&timezone=", Assert.IsType<WebBrowserViewModel>(view.Current).Url);
        }
        finally
        {
            await server.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>The Account tab's account list is the linked accounts screen; picking ann's linked account switches the session's user to it.</summary>
    [Fact]
    public async Task OpeningTheAccountListAndPickingTheLinkedAccountSwitchesToIt()
    {
        var (server, view, _) = await AccountTests.LogInAnnAsync();
        try
        {
            var menu = (MenuViewModel)Mvx.IoCProvider.IoCConstruct(typeof(MenuViewModel));
            var switching = menu.OpenAccountListCommand.ExecuteAsync();
            for (var i = 0; i < 100 && view.Current is not LinkedAccountsViewModel; i++) await Task.Delay(50);
            var screen = Assert.IsType<LinkedAccountsViewModel>(view.Current);
            screen.SelectedLinkedAccount = screen.LinkedAccounts.Single(a => a.ClientAccountId == 700103);
            await switching;

            var users = Mvx.IoCProvider.Resolve<IUserRepository>();
            Assert.Equal((700103, "ann"), (users.GetClientAccountId(), users.GetUser().Username));
        }
        finally
        {
            await server.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }
}
