using FenvaRex.Host;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Tests.Adapter;
using Plugin.Fingerprint.Abstractions;
using System.Reflection;
using FenvaRex.Mobile.Core.Models;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.LogIn;
using FenvaRex.Mobile.Core.Storage;
using FenvaRex.Mobile.Core.ViewModels.AppSettings;
using MvvmCross;
using MvvmCross.Navigation;

namespace FenvaRex.Tests.MobileCore.AppSettings;

public class InactivityTimeoutTests
{
    /// <summary>Through the host's navigation: the timeout screen offers every timeout; picking one selects it alone and stores it as the inactivity timeout, which the next screen shows selected.</summary>
    [Fact]
    public async Task PickingATimeoutStoresItAndTheNextScreenShowsItSelected()
    {
        var view = new ConsoleView(TextWriter.Null);
        HostStart.Start(view);
        var before = Settings.InactivityTimeout;
        try
        {
            await Mvx.IoCProvider.Resolve<IMvxNavigationService>().Navigate<InactivityTimeoutViewModel>();
            var screen = Assert.IsType<InactivityTimeoutViewModel>(view.Current);
            Assert.Equal(Enum.GetValues<InactivityTimeout>(), screen.Options.Select(o => o.Option));

            screen.CellSelectedCommand.Execute(screen.Options.Single(o => o.Option == InactivityTimeout.OneHour));

            Assert.Equal(InactivityTimeout.OneHour, Settings.InactivityTimeout);
            await Mvx.IoCProvider.Resolve<IMvxNavigationService>().Navigate<InactivityTimeoutViewModel>();
            var next = Assert.IsType<InactivityTimeoutViewModel>(view.Current);
            Assert.Equal([InactivityTimeout.OneHour], next.Options.Where(o => o.IsSelected).Select(o => o.Option));
        }
        finally
        {
            Settings.InactivityTimeout = before;
        }
    }
}

public class InactivityLogOutTests
{
    /// <summary>After ann's log-in, with no timeout stored the app stays logged in however long she is inactive; once a timeout is
    /// stored and passed, the app logs out to the log-in screen, which shows the session timed-out alert.</summary>
    [Fact]
    public async Task InactivityPastTheStoredTimeoutLogsOutWithTheTimedOutAlert()
    {
        var output = new ConsoleOutput();
        var (server, view, _) = await FenvaRex.Tests.MobileCore.Account.AccountTests.LogInAnnAsync(output: output.Writer);
        var before = Settings.InactivityTimeout;
        try
        {
            Settings.InactivityTimeout = 0;
            var watcher = Mvx.IoCProvider.Resolve<IActivityWatcher>();
            var lastActivity = watcher.GetType().GetField("_lastActivity", BindingFlags.NonPublic | BindingFlags.Instance);
            lastActivity.SetValue(watcher, DateTime.UtcNow.AddMinutes(-11));
            await Task.Delay(1500);
            Assert.IsType<ShellViewModel>(view.Current);

            Settings.InactivityTimeout = InactivityTimeout.TenMinutes;
            for (var i = 0; i < 100 && view.Current is not InitialLoginViewModel; i++) await Task.Delay(50);
            Assert.IsType<InitialLoginViewModel>(view.Current);
            for (var i = 0; i < 100 && !output.ToString().Contains("** Session timed out"); i++) await Task.Delay(50);
            Assert.Contains("** Session timed out: You have been logged out after a period of inactivity.", output.ToString());
        }
        finally
        {
            Settings.InactivityTimeout = before;
            await server.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>A fingerprint reader that answers late: the log-in screen an inactivity log-out opens still shows the session timed-out alert.</summary>
    [Fact]
    public async Task TheTimedOutAlertShowsWhileTheFingerprintReaderIsStillAnswering()
    {
        var output = new ConsoleOutput();
        HostStart.Start(new ConsoleView(output.Writer));
        var available = new TaskCompletionSource<bool>();
        Mvx.IoCProvider.RegisterSingleton(Fake<IFingerprint>.Of((_, _) => available.Task));

        await Mvx.IoCProvider.Resolve<IMvxNavigationService>().Navigate<InitialLoginViewModel, LogOutMode>(LogOutMode.DueToInactivity);
        available.SetResult(true);

        for (var i = 0; i < 40 && !output.ToString().Contains("** Session timed out"); i++) await Task.Delay(50);
        Assert.Contains("** Session timed out", output.ToString());
    }
}
