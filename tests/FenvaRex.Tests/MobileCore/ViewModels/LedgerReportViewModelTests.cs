/*
 * Drives the ledger report view model against an in-memory source that serves as both its report
 * service and its action handler. Each fetch records its date window and returns as many empty
 * entries as the given function yields for that call's 1-based number. A negative count throws
 * HttpRequestException, which SafeExecute turns into false. The tests then assert on the recorded
 * windows.
 */
using FenvaRex.Mobile.Core.PresentationObjects.LedgerReport;
using FenvaRex.Mobile.Core.Services.LedgerReport;
using FenvaRex.Mobile.Core.ViewModels.Menu;
using SOLRIRO.Shared.Abstractions.Services;

namespace FenvaRex.Tests.MobileCore.ViewModels;

public class LedgerReportViewModelTests
{
    private class LedgerWindows : ILedgerReportService, IActionHandler
    {
        private readonly Func<int, int> _entriesOfCall;
        public readonly List<(DateTime Start, DateTime End)> Windows = new();
        public LedgerWindows(Func<int, int> entriesOfCall) => _entriesOfCall = entriesOfCall;
        public Task<IList<LedgerReportPO>> GetForPeriod(DateTime start, DateTime end, CancellationToken token = default)
        {
            Windows.Add((start, end));
            var count = _entriesOfCall(Windows.Count);
            if (count < 0)
                throw new HttpRequestException("ledger down");
            return Task.FromResult<IList<LedgerReportPO>>(Enumerable.Range(0, count).Select(_ => new LedgerReportPO()).ToList());
        }
        public async Task<bool> SafeExecute(Func<Task> action)
        {
            // Only HttpRequestException maps to false; any other exception propagates.
            try { await action(); return true; }
            catch (HttpRequestException) { return false; }
        }
    }

    [Fact]
    public async Task FirstLoadWidensBackwardWindowsUntilTenEntriesAtMostFourFetches()
    {
        var source = new LedgerWindows(_ => 2);
        var vm = new LedgerReportViewModel(source, source);

        await vm.Initialize();

        Assert.Equal(8, vm.LedgerReportPOs.Count);
        // At two entries per window, four fetches give 8, still short of ten, so the fourth fetch
        // is the last; each window is 30 days longer than the one before.
        Assert.Equal(new[] { 30d, 60, 90, 120 }, source.Windows.Select(w => (w.End - w.Start).TotalDays));
        Assert.Equal(source.Windows[0].Start.AddDays(-1), source.Windows[1].End);
        Assert.False(vm.IsEmptyStateVisible);
    }

    [Fact]
    public async Task ALoadThatFailsAfterAWindowLoadsThatWindowAgainOnTheNextScroll()
    {
        // Call 1 returns 10 entries, call 2 returns 2 and call 3 throws.
        var source = new LedgerWindows(call => call == 3 ? -1 : call == 1 ? 10 : 2);
        var vm = new LedgerReportViewModel(source, source);
        await vm.Initialize();

        await vm.RequestMoreLedgerReportPOsIfNeededCommand.ExecuteAsync(9);
        await vm.RequestMoreLedgerReportPOsIfNeededCommand.ExecuteAsync(9);

        // The fourth fetch, which follows the failed third, ends where the second window ended and
        // again spans 30 days.
        Assert.Equal(source.Windows[1].End, source.Windows[3].End);
        Assert.Equal(30, (source.Windows[3].End - source.Windows[3].Start).TotalDays);
    }
}
