using FenvaRex.Mobile.Core.PresentationObjects.LedgerReport;
using FenvaRex.Mobile.Core.Services.LedgerReport;
using FenvaRex.Mobile.Core.ViewModels.Menu;
using SOLRIRO.Shared.Abstractions.Services;

namespace FenvaRex.Tests.MobileCore.ViewModels;

public class LedgerReportViewModelTests
{
    private class TwoPerWindow : ILedgerReportService, IActionHandler
    {
        public readonly List<(DateTime Start, DateTime End)> Windows = new();
        public Task<IList<LedgerReportPO>> GetForPeriod(DateTime start, DateTime end, CancellationToken token = default)
        {
            Windows.Add((start, end));
            return Task.FromResult<IList<LedgerReportPO>>(Enumerable.Range(0, 2).Select(_ => new LedgerReportPO()).ToList());
        }
        public async Task<bool> SafeExecute(Func<Task> action) { await action(); return true; }
    }

    [Fact]
    public async Task FirstLoadWidensBackwardWindowsUntilTenEntriesAtMostFourFetches()
    {
        var source = new TwoPerWindow();
        var vm = new LedgerReportViewModel(source, source);

        await vm.Initialize();

        Assert.Equal(8, vm.LedgerReportPOs.Count);
        Assert.Equal(new[] { 30d, 60, 90, 120 }, source.Windows.Select(w => (w.End - w.Start).TotalDays));
        Assert.Equal(source.Windows[0].Start.AddDays(-1), source.Windows[1].End);
        Assert.False(vm.IsEmptyStateVisible);
    }

    private class SecondLoadFailsAfterOneWindow : ILedgerReportService, IActionHandler
    {
        public readonly List<(DateTime Start, DateTime End)> Windows = new();
        public Task<IList<LedgerReportPO>> GetForPeriod(DateTime start, DateTime end, CancellationToken token = default)
        {
            Windows.Add((start, end));
            if (Windows.Count == 3)
                throw new HttpRequestException("ledger down");
            var count = Windows.Count == 1 ? 10 : 2;
            return Task.FromResult<IList<LedgerReportPO>>(Enumerable.Range(0, count).Select(_ => new LedgerReportPO()).ToList());
        }
        public async Task<bool> SafeExecute(Func<Task> action)
        {
            try { await action(); return true; }
            catch (HttpRequestException) { return false; }
        }
    }

    [Fact]
    public async Task ALoadThatFailsAfterAWindowLoadsThatWindowAgainOnTheNextScroll()
    {
        var source = new SecondLoadFailsAfterOneWindow();
        var vm = new LedgerReportViewModel(source, source);
        await vm.Initialize();

        await vm.RequestMoreLedgerReportPOsIfNeededCommand.ExecuteAsync(9);
        await vm.RequestMoreLedgerReportPOsIfNeededCommand.ExecuteAsync(9);

        Assert.Equal(source.Windows[1].End, source.Windows[3].End);
        Assert.Equal(30, (source.Windows[3].End - source.Windows[3].Start).TotalDays);
    }
}
