using FenvaRex.Host;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Providers.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Tests.MobileCore.ViewModels;
using MvvmCross;
using MvvmCross.Presenters;
using NLog;
using SOLRIRO.Shared.Abstractions.Services;

namespace FenvaRex.Tests.MobileCore.Dev;

/// <summary>The Core's logger configuration, which rebuilds the logging rules when a log developer option changes.</summary>
public class LoggerConfiguratorTests
{
    /// <summary>With the file log type switched on, a refresh of the rules writes the entries, tagged with the signed-in user,
    /// into the session's log file and the console window; switched off again, a refresh leaves the later entries out.</summary>
    [Fact]
    public async Task TheFileLogTypeSwitchedOnWritesTheEntriesUntilSwitchedOff()
    {
        var (app, _) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        var previous = LogManager.Configuration;
        try
        {
            var config = Mvx.IoCProvider.Resolve<IConfigService>();
            var configurator = Mvx.IoCProvider.Resolve<ILoggerConfigurator>();
            var fileLogs = Mvx.IoCProvider.Resolve<IFileLogsService>();
            var view = (ConsoleView)Mvx.IoCProvider.Resolve<IMvxViewPresenter>();
            var logger = LogManager.GetLogger(nameof(LoggerConfiguratorTests));
            // The session's files are named by their start ticks: files another copy named otherwise are cleared first.
            fileLogs.DeleteAllLogsIfAnyException();

            config.SetDevOption(LogType.File.GetDevOptionName(), true);
            configurator.RefreshRules();
            logger.Info("entry while on");
            config.SetDevOption(LogType.File.GetDevOptionName(), false);
            configurator.RefreshRules();
            logger.Info("entry while off");
            fileLogs.DumpLogsIntoFile();

            var written = fileLogs.GetLogsFromCurrentSession();
            Assert.Contains("[ann/", written);
            Assert.Contains("entry while on", written);
            Assert.DoesNotContain("entry while off", written);
            Assert.Contains(view.Logs, log => log.EndsWith("entry while on"));
        }
        finally
        {
            LogManager.Configuration = previous;
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }
}
