using FenvaRex.Tests.MobileCore.ViewModels;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Crashes;
using MvvmCross;
using SOLRIRO.Shared.Abstractions.Services;

namespace FenvaRex.Tests.MobileCore.HeldOut;

/// <summary>The Core's infrastructure as the start joins it: its crash reporting.</summary>
public class InfrastructureTests
{
    /// <summary>The start starts App Center's crash reporting; a crash report waits for the user's confirmation only while the
    /// session's file logs hold an entry, and the logs deleted as a report is sent leave nothing to confirm.</summary>
    [Fact]
    public async Task TheCrashReportingStartsWithTheAppAndAsksToConfirmWhileTheLogsHoldEntries()
    {
        var (app, _) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            Assert.Contains(nameof(Crashes), AppCenter.Started);
            var fileLogs = Mvx.IoCProvider.Resolve<IFileLogsService>();

            fileLogs.DeleteAllLogsIfAnyException();
            Assert.False(Crashes.ShouldAwaitUserConfirmation());
            fileLogs.AppendLogEntry("an exception's trace");
            fileLogs.DumpLogsIntoFile();
            Assert.True(Crashes.ShouldAwaitUserConfirmation());
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }
}
