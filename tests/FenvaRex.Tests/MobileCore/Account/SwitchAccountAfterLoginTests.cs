using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.LinkedAccounts.Interfaces;
using FenvaRex.Mobile.Core.Actions.Login.Interfaces;
using FenvaRex.Mobile.Core.Actions.Login.Parameters;
using FenvaRex.Mobile.Core.Actions.Logout.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.PresentationObjects.ClientFinancialOverview;
using FenvaRex.Mobile.Core.PresentationObjects.Settings.Account;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.AppSettings;
using FenvaRex.Mobile.Core.ViewModels.Menu;
using MvvmCross;

namespace FenvaRex.Tests.MobileCore.Account;

public class SwitchAccountAfterLoginTests
{
    /// <summary>Through the host's container: the account ann switches to from the Account tab is kept on the server as her preferred
    /// one; back on her own account, the after-log-in switch takes her to it again (with no preference it keeps her default account).</summary>
    [Fact]
    public async Task TheAfterLogInSwitchGoesToTheAccountLastSwitchedTo()
    {
        var (server, view, state) = await AccountTests.LogInAnnAsync();
        try
        {
            var users = Mvx.IoCProvider.Resolve<IUserRepository>();
            var switchAfterLogIn = Mvx.IoCProvider.Resolve<ISwitchAccountAfterLoginIfNeededAction>();
            Assert.True(await switchAfterLogIn.ExecuteGuarded());
            Assert.Equal(700101, users.GetClientAccountId());

            var own = users.GetUser().CurrentTradingAccount;
            var menu = (MenuViewModel)Mvx.IoCProvider.IoCConstruct(typeof(MenuViewModel));
            var switching = menu.OpenAccountListCommand.ExecuteAsync();
            for (var i = 0; i < 100 && view.Current is not LinkedAccountsViewModel; i++) await Task.Delay(50);
            var screen = Assert.IsType<LinkedAccountsViewModel>(view.Current);
            screen.SelectedLinkedAccount = screen.LinkedAccounts.Single(a => a.ClientAccountId == 700103);
            await switching;
            Assert.Equal("7001031", state.FindUser("ann").Preferences["PreferredTradingAccount"]);

            await Mvx.IoCProvider.Resolve<ISetNewCredentialsAction>().ExecuteGuarded(new LinkedAccountPO { Username = "ann", TradingAccount = own });
            Assert.Equal(700101, users.GetClientAccountId());

            Assert.True(await switchAfterLogIn.ExecuteGuarded());
            Assert.Equal((700103, "ann"), (users.GetClientAccountId(), users.GetUser().Username));
        }
        finally
        {
            await server.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>ann switches to tess's account, logs out and logs in again: she is on tess's account (her last pick), whose
    /// list holds tess's row and ann's two; her spread-bet pick then switches to it, and the Account tab and the header's currency follow.</summary>
    [Fact]
    public async Task AfterASwitchToTessALogOutAndALogInAnnsSpreadBetPickSwitchesToIt()
    {
        var (server, view, _) = await AccountTests.LogInAnnAsync();
        try
        {
            // The Account tab as the console opens it ("tab 5"): the screens over the shell give way, and the shell's header is made again.
            MenuViewModel AccountTab()
            {
                view.Handle("tab 5");
                return Assert.IsType<MenuViewModel>(view.Current);
            }
            async Task<LinkedAccountsViewModel> Pick(int tradingAccountId)
            {
                var switching = AccountTab().OpenAccountListCommand.ExecuteAsync();
                var screen = Assert.IsType<LinkedAccountsViewModel>(view.Current);
                screen.SelectedLinkedAccount = screen.LinkedAccounts.Single(a => a.TradingAccountId == tradingAccountId);
                await switching;
                return screen;
            }
            await Pick(7001031);

            await Mvx.IoCProvider.Resolve<ILogOutAction>().ExecuteGuarded(LogOutMode.None);
            await Record.ExceptionAsync(() => Mvx.IoCProvider.Resolve<ILogInAction>().ExecuteGuarded(LogInActionParameters.User("ann", "ann-pass-1"), default));
            await Record.ExceptionAsync(() => Mvx.IoCProvider.Resolve<IMarginPool>().Get().WaitAsync(TimeSpan.FromSeconds(20)));
            var shell = Assert.IsType<ShellViewModel>(view.Current);
            (string, string) Shown() => (AccountTab().AccountSwitcherPO.Text, (shell.ClientFinancialOverviewHeaderPO as ClientFinancialOverviewHeaderPO)?.CurrencyIsoCode);
            Assert.Equal(("CFD live / LV7001031", "EUR"), Shown());

            var screen = await Pick(7001012);
            Assert.Equal([7001031, 7001011, 7001012], screen.LinkedAccounts.Select(a => a.TradingAccountId));
            for (var i = 0; i < 100 && Shown() != ("Spread Betting live / LV7001012", "GBP"); i++) await Task.Delay(50);
            Assert.Equal(("Spread Betting live / LV7001012", "GBP"), Shown());
        }
        finally
        {
            await server.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>ann picks her own spread-bet account, logs out and logs in again: she opens on it, not on her CFD account.</summary>
    [Fact]
    public async Task AfterAPickOfAnnsSpreadBetAccountALogOutAndALogInOpenOnIt()
    {
        var (server, view, state) = await AccountTests.LogInAnnAsync();
        try
        {
            view.Handle("tab 5");
            var switching = Assert.IsType<MenuViewModel>(view.Current).OpenAccountListCommand.ExecuteAsync();
            var screen = Assert.IsType<LinkedAccountsViewModel>(view.Current);
            screen.SelectedLinkedAccount = screen.LinkedAccounts.Single(a => a.TradingAccountId == 7001012);
            await switching;
            Assert.Equal("7001012", state.FindUser("ann").Preferences["PreferredTradingAccount"]);
            Assert.Equal(("Spread Betting live / LV7001012", "GBP"), await LogOutAndLogInAnnAsync(view, LogOutMode.None));
        }
        finally
        {
            await server.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>The server ends ann's session (as its deleteSession does) and the app logs her out as for a
    /// refused session; her next log-in, whose switch ends the session she had (refused now), opens the shell on her own account, and so
    /// does a later one.</summary>
    [Fact]
    public async Task ALogInAfterTheServerEndedTheSessionOpensTheShell()
    {
        var (server, view, state) = await AccountTests.LogInAnnAsync();
        try
        {
            Assert.True(state.EndSession("ann", Mvx.IoCProvider.Resolve<SOLRIRO.FenvaRex.Common.ICredentialsHolder>().CurrentSessionId));
            foreach (var logOut in new[] { LogOutMode.ServerSideLogout, LogOutMode.None })
                Assert.Equal(("CFD live / LV7001011", "GBP"), await LogOutAndLogInAnnAsync(view, logOut));
        }
        finally
        {
            await server.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>ann logs out and logs in again: the Account tab's switcher text and the header's currency she opens on.</summary>
    private static async Task<(string, string)> LogOutAndLogInAnnAsync(FenvaRex.Host.ConsoleView view, LogOutMode logOut)
    {
        await Mvx.IoCProvider.Resolve<ILogOutAction>().ExecuteGuarded(logOut);
        await Record.ExceptionAsync(() => Mvx.IoCProvider.Resolve<ILogInAction>().ExecuteGuarded(LogInActionParameters.User("ann", "ann-pass-1"), default));
        await Record.ExceptionAsync(() => Mvx.IoCProvider.Resolve<IMarginPool>().Get().WaitAsync(TimeSpan.FromSeconds(20)));
        var shell = Assert.IsType<ShellViewModel>(view.Current);
        view.Handle("tab 5");
        return (Assert.IsType<MenuViewModel>(view.Current).AccountSwitcherPO.Text, (shell.ClientFinancialOverviewHeaderPO as ClientFinancialOverviewHeaderPO)?.CurrencyIsoCode);
    }
}
