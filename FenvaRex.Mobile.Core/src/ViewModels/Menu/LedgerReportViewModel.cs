/*
 * Shows ledger report entries as a list that grows as the user scrolls toward its end. Each load
 * walks back in time from _endDate, widening the date window on each fetch until at least ten
 * entries are collected or four fetches have run. It then moves _endDate to before the oldest
 * window, so the next load continues from there. IsBusy keeps loads from overlapping, and one
 * cancellation source, cancelled when the view is destroyed, is passed to every fetch.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Attributes;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.PresentationObjects.LedgerReport;
using FenvaRex.Mobile.Core.Services.LedgerReport;
using FenvaRex.Mobile.Core.ViewModels.Base;
using MvvmCross.Commands;
using SOLRIRO.FenvaRex.Common.Providers;
using SOLRIRO.Shared.Abstractions.Services;

namespace FenvaRex.Mobile.Core.ViewModels.Menu;

[Title("LedgerReport")]
public class LedgerReportViewModel : ViewModelBase
{
    /// <summary>
    /// Serves both as the target size of one load and as the least number of items needed before
    /// scrolling can load more.
    /// </summary>
    private const int LedgerReportMinItemsCount = 10;
    private readonly ILedgerReportService _ledgerReportService;
    private readonly IActionHandler _actionHandler;
    private IMvxAsyncCommand<int> _requestMoreLedgerReportPOsIfNeededCommand;

    /// <summary>
    /// End of the next window to fetch; it moves further back after every fetched window.
    /// </summary>
    private DateTime _endDate = DateTimeProvider.UtcNow;

    /// <summary>
    /// Never replaced, so after ViewDestroy cancels it, every later fetch receives a cancelled
    /// token.
    /// </summary>
    private readonly CancellationTokenSource _fetchingItemsCancellationTokenSource = new CancellationTokenSource();

    public ObservableCollection<LedgerReportPO> LedgerReportPOs { get; } = new ObservableCollection<LedgerReportPO>();

    public LedgerReportViewModel(ILedgerReportService ledgerReportService, IActionHandler actionHandler)
    {
        _ledgerReportService = ledgerReportService;
        _actionHandler = actionHandler;
    }

    protected override async Task InitializeViewModel()
    {
        await base.InitializeViewModel();

        RequestMoreLedgerReportPOsIfNeededCommand = new MvxAsyncCommand<int>(RequestLedgerReportPOsIfNeeded);

        await TryLoadLedgerReportItems();

        await RaisePropertyChanged(nameof(IsEmptyStateVisible));
    }

    public override void ViewDestroy(bool viewFinishing = true)
    {
        base.ViewDestroy(viewFinishing);
        _fetchingItemsCancellationTokenSource?.Cancel();
    }

    /// <summary>
    /// Change notification for this property is raised only after the first load in
    /// InitializeViewModel.
    /// </summary>
    public bool IsEmptyStateVisible => !IsBusy && !LedgerReportPOs.Any();

    public IMvxAsyncCommand<int> RequestMoreLedgerReportPOsIfNeededCommand
    {
        get => _requestMoreLedgerReportPOsIfNeededCommand;
        private set => SetProperty(ref _requestMoreLedgerReportPOsIfNeededCommand, value);
    }

    private async Task RequestLedgerReportPOsIfNeeded(int currentVisibleItemIndex)
    {
        if (IsBusy)
        {
            return;
        }

        var itemsCount = LedgerReportPOs.Count;
        // If the first load found fewer than ten entries, scrolling never loads more.
        if (itemsCount < LedgerReportMinItemsCount)
        {
            return;
        }

        // Loads only when the visible index reaches one of the last three items: with 20 items,
        // index 17 loads and index 16 returns.
        if (currentVisibleItemIndex < itemsCount - 3)
        {
            return;
        }

        await TryLoadLedgerReportItems();
    }

    private async Task TryLoadLedgerReportItems()
    {
        IsBusy = true;
        await _actionHandler.SafeExecute(async () =>
        {
            var results = await GetLedgerReportItems();
            LedgerReportPOs.AddRange(results);
        });

        IsBusy = false;
    }

    private async Task<List<LedgerReportPO>> GetLedgerReportItems()
    {
        var results = new List<LedgerReportPO>();
        var initialEndDate = _endDate;
        var fetchAttempt = 1;
        // With a history period of P days, the windows span P, 2P, 3P and 4P days, and each one
        // ends a day before the previous one started. A single fetch may add any number of
        // entries, so the result can exceed ten.
        while (results.Count < LedgerReportMinItemsCount && fetchAttempt < 5)
        {
            var daysToTake = TimeSpan.FromDays(LedgerReportConstants.LedgerReportHistoryPeriodDays * fetchAttempt);
            var startDate = _endDate - daysToTake;
            try
            {
                var ledgerItems = await _ledgerReportService.GetForPeriod(startDate, _endDate, _fetchingItemsCancellationTokenSource.Token);
                results.AddRange(ledgerItems);
            }
            catch
            {
                // Entries from earlier windows are not returned, so the next load starts again from them.
                _endDate = initialEndDate;
                throw;
            }

            var daysToRemove = TimeSpan.FromDays(1);
            _endDate = startDate - daysToRemove;
            fetchAttempt += 1;
        }

        return results;
    }
}
