using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Host;
using FenvaRex.Mobile.Core.Actions.PushNotifications.Handlers.ForegroundHandlers.Interfaces;
using FenvaRex.Mobile.Core.Localization;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Models.PushNotifications;
using FenvaRex.Mobile.Core.Models.PushNotifications.Localytics;
using MvvmCross;

namespace FenvaRex.Tests.MobileCore.Account;

public class AccountTests
{
    /// <summary>Through the host's container: a foreground stop/limit alert is left unhandled (kept for later) with no user, and handled once the user answers its prompt.</summary>
    [Fact]
    public async Task ForegroundAlertIsKeptWithoutAUserAndHandledOnceItsPromptIsAnswered()
    {
        var output = new StringWriter();
        var view = new ConsoleView(output);
        HostStart.Start(view);
        LocalizationProviderLocator.SetImplementation(Mvx.IoCProvider.Resolve<ILocalizationProvider>()); // as a head's start does
        var action = Mvx.IoCProvider.Resolve<IStopLimitAlertNotificationFromForegroundAction>();
        var alert = new PushPayload { Payload = new ApsPayload { Category = "OSL" } };

        Assert.False(await action.ExecuteGuarded(alert));

        Mvx.IoCProvider.Resolve<IUserRepository>().SetCurrentUserFromSessionId("ann", "s-1");
        var handled = action.ExecuteGuarded(alert);
        for (var i = 0; i < 100 && !output.ToString().Contains("answer 1 ="); i++) await Task.Delay(50);
        Assert.Contains("answer 1 =", output.ToString());
        view.Handle("answer cancel");

        Assert.True(await handled);
    }
}
