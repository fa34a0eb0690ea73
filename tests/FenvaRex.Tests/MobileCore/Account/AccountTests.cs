using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Host;
using FenvaRex.Mobile.Core.Actions.LinkedAccounts.Interfaces;
using FenvaRex.Mobile.Core.Actions.Login.Interfaces;
using FenvaRex.Mobile.Core.Actions.Login.Parameters;
using FenvaRex.Mobile.Core.Actions.Preferences.Interfaces;
using FenvaRex.Mobile.Core.Actions.Preferences.Parameters;
using FenvaRex.Mobile.Core.Actions.PushNotifications.Handlers.ForegroundHandlers.Interfaces;
using FenvaRex.Mobile.Core.Models.PushNotifications.Localytics;
using FenvaRex.Mobile.Core.Models.PushNotifications;
using FenvaRex.Mobile.Core.PresentationObjects.Settings.Account.Interfaces;
using FenvaRex.Mobile.Core.Storage;
using FenvaRex.Mobile.Core.ViewModels.AppSettings;
using FenvaRex.Mobile.Core.ViewModels.Portfolio;
using FenvaRex.Tests.Streaming;
using Microsoft.AspNetCore.Builder;
using MvvmCross.Navigation;
using MvvmCross;
using SOLRIRO.FenvaRex.Common;
using TradingServer;

namespace FenvaRex.Tests.MobileCore.Account;

public class AccountTests
{
    /// <summary>Through the host's container: a foreground stop/limit alert is left unhandled (kept for later) with no user, and handled once the user answers its prompt: its button opens the orders.</summary>
    [Fact]
    public async Task ForegroundAlertIsKeptWithoutAUserAndHandledOnceItsPromptIsAnswered()
    {
        var output = new StringWriter();
        var view = new ConsoleView(output);
        HostStart.Start(view);
        var action = Mvx.IoCProvider.Resolve<IStopLimitAlertNotificationFromForegroundAction>();
        var alert = new PushPayload { Payload = new ApsPayload { Category = "OSL" } };

        Assert.False(await action.ExecuteGuarded(alert));

        Mvx.IoCProvider.Resolve<IUserRepository>().SetCurrentUserFromSessionId("ann", "s-1");
        var handled = action.ExecuteGuarded(alert);
        for (var i = 0; i < 100 && !output.ToString().Contains("answer 1 ="); i++) await Task.Delay(50);
        Assert.Contains("answer 1 =", output.ToString());
        view.Handle("answer 1");

        Assert.True(await handled);
        Assert.IsType<OrdersViewModel>(view.Current);
    }

    /// <summary>The host started on a fresh stand-in server, ann logged in.</summary>
    private static async Task<(WebApplication Server, ConsoleView View, TradingState State)> LogInAnnAsync()
    {
        var (server, url, state) = await StreamingTests.StartServerAsync();
        var view = new ConsoleView(TextWriter.Null);
        HostStart.Start(view);
        Mvx.IoCProvider.Resolve<ICredentialsHolder>().ApiUrl = url;
        await Record.ExceptionAsync(() => Mvx.IoCProvider.Resolve<ILogInAction>().ExecuteGuarded(LogInActionParameters.User("ann", "ann-pass-1"), default));
        return (server, view, state);
    }

    /// <summary>Through the host's container: the linked accounts screen lists ann's account (selected) and her linked one; picking the linked one closes it with that account, and the switch puts the user on it.</summary>
    [Fact]
    public async Task PickingALinkedAccountSwitchesTheUserToIt()
    {
        var (server, view, _) = await LogInAnnAsync();
        try
        {
            var picked = Mvx.IoCProvider.Resolve<IMvxNavigationService>().Navigate<LinkedAccountsViewModel, ILinkedAccountPO>();
            var screen = Assert.IsType<LinkedAccountsViewModel>(view.Current);
            Assert.Equal([(700101, true), (700103, false)], screen.LinkedAccounts.Select(a => (a.ClientAccountId, a.IsSelected)));
            screen.SelectedLinkedAccount = screen.LinkedAccounts.Last();
            await Mvx.IoCProvider.Resolve<ISetNewCredentialsAction>().ExecuteGuarded(await picked);

            var users = Mvx.IoCProvider.Resolve<IUserRepository>();
            Assert.Equal((700103, "ann"), (users.GetClientAccountId(), users.GetUser().Username));
        }
        finally
        {
            await server.StopAsync();
        }
    }

    /// <summary>Through the host's container: a settings toggle is saved as the client's preference on the server, then set on the device.</summary>
    [Fact]
    public async Task SwitchingASettingOnSavesItsPreferenceThenTheSetting()
    {
        var (server, _, state) = await LogInAnnAsync();
        var before = Settings.PushOrderNotificationsEnabled;
        try
        {
            Settings.PushOrderNotificationsEnabled = false;
            await Mvx.IoCProvider.Resolve<ISavePreferenceAction<ToggleState>>().ExecuteGuarded(
                new SetPreferenceParameter<bool, ToggleState>(() => Settings.PushOrderNotificationsEnabled, true, ToggleState.On, "PushOrderNotifications"));

            Assert.Equal(("On", true), (state.FindUser("ann").Preferences["PushOrderNotifications"], Settings.PushOrderNotificationsEnabled));
        }
        finally
        {
            Settings.PushOrderNotificationsEnabled = before;
            await server.StopAsync();
        }
    }
}
