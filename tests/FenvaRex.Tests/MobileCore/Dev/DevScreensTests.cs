using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Host;
using FenvaRex.Mobile.Core.PresentationObjects.Dev.Interfaces;
using FenvaRex.Mobile.Core.Services.AppInsights.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Dev;
using FenvaRex.Mobile.Core.ViewModels.LogIn;
using FenvaRex.Tests.MobileCore.ViewModels;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Services.Interfaces;
using MvvmCross;
using MvvmCross.Presenters;

namespace FenvaRex.Tests.MobileCore.Dev;

public class DevScreensTests
{
    /// <summary>The log-in screen's dev options button opens the dev options list; the tapped option opens its screen.</summary>
    private static async Task<T> OpenFromDevOptionsAsync<T>(string option)
    {
        var view = (ConsoleView)Mvx.IoCProvider.Resolve<IMvxViewPresenter>();
        await Mvx.IoCProvider.Resolve<LoginViewModel>().DevOptionsTapCommand.ExecuteAsync();
        var devOptions = Assert.IsType<DevOptionsViewModel>(view.Current);
        await devOptions.Options.OfType<IClickableDevOptionPO>().Single(o => o.Title == option).ClickCommand.ExecuteAsync();
        return Assert.IsType<T>(view.Current);
    }

    /// <summary>From the log-in screen's dev options, the untitled group row lists its option lists; the Logs list lists its
    /// switches, and the console window picked is switched on.</summary>
    [Fact]
    public async Task TheOptionGroupSwitchesTheConsoleWindowLogsOn()
    {
        var output = new ConsoleOutput();
        var view = new ConsoleView(output.Writer);
        HostStart.Start(view);
        await Mvx.IoCProvider.Resolve<LoginViewModel>().DevOptionsTapCommand.ExecuteAsync();
        var group = Assert.IsType<DevOptionsViewModel>(view.Current).Options.OfType<IClickableDevOptionPO>().Single(o => o.Title == "");
        var logTypes = Mvx.IoCProvider.Resolve<IConfigService>();
        Assert.False(logTypes.EnabledLogTypes[LogType.ConsoleLogWindow]);

        var tap = group.ClickCommand.ExecuteAsync();
        for (var i = 0; i < 100 && !output.ToString().Contains("answer 2 = Logs"); i++) await Task.Delay(50);
        view.Handle("answer 2");
        for (var i = 0; i < 100 && !output.ToString().Contains(": off"); i++) await Task.Delay(50);
        view.Handle("answer 1");
        await tap;
        Assert.True(logTypes.EnabledLogTypes[LogType.ConsoleLogWindow]);
    }

    /// <summary>Dev options open the usage statistics screen; the first send prepares its switch, and once collecting is on, the next send writes the tracked methods into the file it e-mails.</summary>
    [Fact]
    public async Task SendWritesTheMethodsTrackedWhileCollectingIsOn()
    {
        var (app, _) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var vm = await OpenFromDevOptionsAsync<AppUsageStatisticsViewModel>("App Usage Statistics");
            var methods = Mvx.IoCProvider.Resolve<IMethodsInfoService>();
            var file = Mvx.IoCProvider.Resolve<IFileInsightsService>().CurrentFilePath;

            methods.Track("Untracked", "Before", TimeSpan.FromMilliseconds(5));
            await vm.SendUsageDataToEmailCommand.ExecuteAsync();
            Assert.Equal("Collect methods execution info", Assert.Single(vm.AppStatisticsPOs).Text);

            vm.AppStatisticsPOs[0].SwitchOnChangedCommand.Execute(true);
            methods.Track("Tracked", "While", TimeSpan.FromMilliseconds(7));
            await vm.SendUsageDataToEmailCommand.ExecuteAsync();
            var written = await File.ReadAllTextAsync(file);
            Assert.Contains("\"MethodName\":\"While\"", written);
            Assert.DoesNotContain("Before", written);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>The container builds the performance diagnostic (its openers' Prepare un-hides the password, which this build does not decode); its run shows each step's result against the stand-in server, its log-in with the screen's credentials among them.</summary>
    [Fact]
    public async Task DiagnosticRunShowsEachStepsResult()
    {
        var (app, _) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var vm = (PerformanceDiagnosticViewModel)Mvx.IoCProvider.IoCConstruct(typeof(PerformanceDiagnosticViewModel));
            (vm.Username, vm.Password) = ("ann", "ann-pass-1");

            await vm.RunCommand.ExecuteAsync();

            Assert.True(vm.DiagnosticResultsVisible);
            Assert.Equal(["Running the diagnostic...", "Device info", "Connectivity:Internet", "Application info", "Ping", "Log in for n timestamp", "Trending markets, limit 3", "Establish LS connection for n timestamp", "LS Subscription", "Place Trade", "Place Order", "Sending the results..."],
                vm.DiagnosticResults.Select(r => r.Title));
            Assert.DoesNotContain(vm.DiagnosticResults, r => r.Value == "Failed");
            Assert.Contains(vm.Logs, l => l.StartsWith("Ping 127.0.0.1"));
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }
}
