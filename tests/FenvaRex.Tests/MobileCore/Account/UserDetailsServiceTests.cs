using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Dev.PerformanceDiagnostic;
using FenvaRex.Mobile.Core.Actions.Login.Parameters;
using FenvaRex.Mobile.Core.Actions.Logout.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Tests.MobileCore.ViewModels;
using MvvmCross;

namespace FenvaRex.Tests.MobileCore.Account;

/// <summary>The user details service the log-in loads once authenticated.</summary>
public class UserDetailsServiceTests
{
    /// <summary>The diagnostic's log-in step loads the user's details, and with them the after-log-in switch takes ann to the
    /// trading account her server preferences name, away from her default one.</summary>
    [Fact]
    public async Task TheLogInsUserDetailsSwitchToThePreferredAccount()
    {
        var (app, state) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var users = Mvx.IoCProvider.Resolve<IUserRepository>();
            Assert.Equal(700101, users.GetClientAccountId());
            // Changed on the server while ann is logged out (her log-in keeps the preferences it read).
            await Mvx.IoCProvider.Resolve<ILogOutAction>().ExecuteGuarded(LogOutMode.None);
            state.FindUser("ann").Preferences["PreferredTradingAccount"] = "7001031";

            Assert.True(await Mvx.IoCProvider.Resolve<ILogInForPerformanceDiagnosticAction>().ExecuteGuarded(LogInActionParameters.User("ann", "ann-pass-1")));

            Assert.Equal((700103, "ann"), (users.GetClientAccountId(), users.GetUser().Username));
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }
}
