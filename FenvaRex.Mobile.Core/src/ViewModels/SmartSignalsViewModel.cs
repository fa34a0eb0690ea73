/*
 * Backs a screen listing smart-signal cards, keeping them in an array whose every assignment is
 * copied into the observable collection bound to the view. Clearing, appending, loading and
 * update-driven removal all go through that setter. The constructor hands this object to the four
 * injected actions as their data context. While the view is attached, the object handles signal
 * updates and runs a one-second timer that refreshes each card's time; detaching or destroying the
 * view undoes both. Tapping a card toggles its expansion and collapses any other expanded card.
 */
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.Actions.SmartSignals.Interfaces;
using FenvaRex.Mobile.Core.Attributes;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.Extensions.TaskExtensions;
using FenvaRex.Domain.Constants;
using SOLRIRO.Shared.Abstractions.Timers;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.Models.SmartSignals;
using FenvaRex.Mobile.Core.PresentationObjects.SmartSignals.Interfaces;
using FenvaRex.Mobile.Core.Providers.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Domain.Adapter.Common.Interfaces;
using FenvaRex.Domain.Adapter.Factories.Interfaces;
using FenvaRex.Domain.Adapter.Service.Interfaces;
using FenvaRex.Domain.Adapter.Timers;
using FenvaRex.Domain.Repositories.Interfaces;
using Microsoft.Extensions.Logging;
using MvvmCross.Commands;
using MvvmCross.Navigation.EventArguments;

namespace FenvaRex.Mobile.Core.ViewModels
{
  [Title("SmartSignals")]
  public class SmartSignalsViewModel : ViewModelBase, ISmartSignalsViewModel, ISignalUpdateHandler
  {
    private readonly INotifyAboutSignalsUpdateService _notifyAboutSignalsUpdateService;
    private readonly IClearSmartSignalsAction _clearSmartSignalsAction;
    private readonly ISortSmartSignalPOsBatchAction _sortSmartSignalPOsBatchAction;
    private readonly ITimerWrapperFactory _timerWrapperFactory;
    /// <summary>
    /// Read only in OnAttachEvents; if false, the update handler is still registered but no timer
    /// is created.
    /// </summary>
    private readonly bool _isRefreshEnabled = true;
    /// <summary>
    /// The cards' remaining times are refreshed every second.
    /// </summary>
    private const double RefreshInterval = 1000;
    private readonly ILoadSmartSignalsAction _loadSmartSignalsAction;
    private readonly IRequestMoreSignalsIfRequiredAction _requestMoreSignalsIfRequiredAction;
    private readonly ICiObservableCollection<ISmartSignalPO> _signals;
    private readonly IMvxCommand _signalClickedCommand;
    private ISmartSignalPO _selectedSmartSignal;
    private ITimerWrapper _refreshTimer;
    /// <summary>
    /// Never changed in place, only reassigned through the SignalPOsBatch setter, so it always
    /// matches _signals after each assignment.
    /// </summary>
    private ISmartSignalPO[] _signalPOsBatch = System.Array.Empty<ISmartSignalPO>();

    public bool IsDisclaimerVisible { get; }
    public string ProceedsDisclaimer { get; }

    public ILoadSmartSignalsAction LoadSmartSignalsAction { get; }
    public IRequestMoreSignalsIfRequiredAction RequestMoreSignalsIfRequiredAction { get; }
    public ICiObservableCollection<ISmartSignalPO> Signals { get; }

    public ISmartSignalPO SelectedSmartSignal
    {
      // There is no getter: assigning a card, such as from a selection binding, only runs
      // SignalClickedCommand when it can execute.
      set
      {
        if (_signalClickedCommand.CanExecute(value))
        {
          _signalClickedCommand.Execute(value);
        }
      }
    }

    public IMvxCommand SignalClickedCommand { get; }

    /// <summary>
    /// Setting the batch shows it in that order.
    /// </summary>
    public ISmartSignalPO[] SignalPOsBatch
    {
      get => _signalPOsBatch;
      set
      {
        // The field is set before the collection so anything reacting to the collection change
        // already reads the new array.
        _signalPOsBatch = value;
        _signals.ReplaceWith(value);
      }
    }

    public SmartSignalsOrderBy OrderBy { get; } = new SmartSignalsOrderBy();

    public int CurrentSignalsCount => _signals.Count;

    public bool ReachedEnd { get; private set; }

    public SmartSignalsViewModel(
      ILoadSmartSignalsAction loadSmartSignalsAction, 
      IClearSmartSignalsAction clearSmartSignalsAction, 
      IRequestMoreSignalsIfRequiredAction requestMoreSignalsIfRequiredAction,
      ISortSmartSignalPOsBatchAction sortSmartSignalPOsBatchAction, 
      INotifyAboutSignalsUpdateService notifyAboutSignalsUpdateService, 
      IInterestingItemsRepository interestingItemsRepository, 
      ITimerWrapperFactory timerWrapperFactory)
    {
      LoadSmartSignalsAction = _loadSmartSignalsAction = loadSmartSignalsAction;
      _clearSmartSignalsAction = clearSmartSignalsAction;
      RequestMoreSignalsIfRequiredAction = _requestMoreSignalsIfRequiredAction = requestMoreSignalsIfRequiredAction;
      _sortSmartSignalPOsBatchAction = sortSmartSignalPOsBatchAction;
      _notifyAboutSignalsUpdateService = notifyAboutSignalsUpdateService;
      _timerWrapperFactory = timerWrapperFactory;
      Signals = _signals = new CiObservableCollection<ISmartSignalPO>();
      SignalClickedCommand = _signalClickedCommand = new MvxCommand<ISmartSignalPO>(HandleCellExpand);
      ProceedsDisclaimer = interestingItemsRepository.GetItem(InterestingItems.SmartSignalsDisclaimerKey);
      // The disclaimer is shown only when the repository returns a non-empty string.
      IsDisclaimerVisible = !string.IsNullOrEmpty(ProceedsDisclaimer);
      // The actions work on this view model's list, so it is their data context.
      loadSmartSignalsAction.ExecutionContext?.Attach(ExecutionContextKeys.DataContext, this);
      clearSmartSignalsAction.ExecutionContext?.Attach(ExecutionContextKeys.DataContext, this);
      requestMoreSignalsIfRequiredAction.ExecutionContext?.Attach(ExecutionContextKeys.DataContext, this);
      sortSmartSignalPOsBatchAction.ExecutionContext?.Attach(ExecutionContextKeys.DataContext, this);
    }

    public void ClearSignals()
    {
      SignalPOsBatch = System.Array.Empty<ISmartSignalPO>();
      ReachedEnd = false;
    }

    /// <summary>
    /// Builds a new array and replaces the whole collection: appending 3 cards to 10 gives 13.
    /// </summary>
    public void AddSmartSignals(IEnumerable<ISmartSignalPO> signals) => SignalPOsBatch = _signalPOsBatch.Concat(signals).ToArray();

    /// <summary>
    /// A load that adds no signal marks the end of the list.
    /// </summary>
    public async Task TryLoadNextBatch()
    {
      var count = CurrentSignalsCount;
      await _loadSmartSignalsAction.ExecuteGuarded();
      // With 20 cards before and 20 after the load, ReachedEnd becomes true; it also becomes true
      // when an empty list stays empty.
      ReachedEnd = CurrentSignalsCount == count;
    }

    /// <summary>
    /// A streamed change of a signal: its card gives way and the list takes the changes since its newest signal.
    /// </summary>
    public void RespondToSignalUpdate(int signalId)
    {
      // Drops every card with that id; if none matches, the same cards are still reassigned.
      SignalPOsBatch = _signalPOsBatch.Where(signal => signal.SmartSignal.SignalId != signalId).ToArray();
      // The load is started without awaiting, so this method returns before new signals arrive.
      _loadSmartSignalsAction.ExecuteGuarded().FireAndForget();
    }

    /// <summary>
    /// The screen loads its first batch as it opens.
    /// </summary>
    protected override Task InitializeViewModel() => TryLoadNextBatch();

    public override void OnAttachEvents()
    {
      _notifyAboutSignalsUpdateService.AddNotificationHandler(this);
      if (!_isRefreshEnabled)
        return;
      // Drops any earlier timer first, so a repeated attach doesn't leave two timers ticking.
      DisposeTimer();
      _refreshTimer = _timerWrapperFactory.Create(RefreshInterval);
      _refreshTimer.Elapsed += RefreshTimerOnElapsed;
      _refreshTimer.Start();
    }

    public override void OnDetachEvents()
    {
      _notifyAboutSignalsUpdateService.RemoveNotificationHandler(this);
      DisposeTimer();
    }

    public override void ViewDestroy(bool viewFinishing = true)
    {
      // After an earlier detach this only repeats the handler removal, since DisposeTimer returns
      // early when no timer exists.
      OnDetachEvents();
      base.ViewDestroy(viewFinishing);
    }

    #region REFRESHER
    private void RefreshTimerOnElapsed(object sender, System.Timers.ElapsedEventArgs e)
    {
      // A batch replacement during a tick assigns a new array and leaves the one being iterated
      // unchanged.
      foreach (var signal in _signalPOsBatch)
        signal.RefreshTime();
    }

    private void DisposeTimer()
    {
      if (_refreshTimer == null)
        return;
      // Unsubscribing before disposal keeps a late tick from calling back into this object.
      _refreshTimer.Elapsed -= RefreshTimerOnElapsed;
      _refreshTimer.Dispose();
      _refreshTimer = null;
    }
    #endregion
    
    private void HandleCellExpand(ISmartSignalPO signal)
    {
      // Collapses the other expanded cards, then toggles the tapped one, so tapping an already
      // expanded card collapses it and leaves none open.
      foreach (var other in _signals.Where(s => s != signal && s.IsExpanded))
        other.SetCollapsed();
      signal.ToggleExpanded();
    }
  }
}
