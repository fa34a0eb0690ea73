using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.LinkedAccounts.Interfaces;
using FenvaRex.Mobile.Core.Actions.Login.Interfaces;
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
}
