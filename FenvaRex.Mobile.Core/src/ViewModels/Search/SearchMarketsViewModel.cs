/*
 * Drives market search: each assignment to SearchText starts a 50 ms timer, and when it fires the
 * search action runs with the current filter settings, fills Items and sets State to NoSearch,
 * WithResults or NoResults. A Settings change made while events are attached pushes the same text
 * through that setter again. Selecting a market records it among recent searches, clears the box,
 * then runs either price alert creation or the normal selection action, chosen by the flag Prepare
 * stores. OnAttachEvents and OnDetachEvents pair up to add and remove the settings listener.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Linq;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Adapter.Factories.Interfaces;
using FenvaRex.Domain.Inputs.Interfaces;
using FenvaRex.Mobile.Core.Actions.Markets;
using FenvaRex.Mobile.Core.Actions.Markets.Interfaces;
using FenvaRex.Mobile.Core.Actions.PriceAlerts.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Enums.Markets;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.Messenger.Messages;
using FenvaRex.Mobile.Core.PresentationObjects.Market.Interfaces;
using System.Reactive.Disposables;
using Anotar.NLog;
using Reactive.Bindings;
using SOLRIRO.ModularisationBucket.ActionParams;
using FenvaRex.Mobile.Core.Attributes;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Commands.SearchMarkets;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.ViewModels.Search
{
    [TabBarTitle("SearchMarketsTitle")]
    public class SearchMarketsViewModel : ViewModelBase<ISearchMarketPrepareParam>,
        ISearchMarketsViewModel
    {
        private readonly IMarketOnWatchlistAvailableCheckAction _marketOnWatchlistAvailableCheckAction;
        private readonly IInitializeLastSearchedMarketsAction _initializeLastSearchedMarketsAction;
        private readonly IRecentMarketSearchesService _recentMarketSearchesService;
        private readonly ITimerWrapperFactory _timerWrapperFactory;
        private readonly ISearchMarketsAction _searchAction;
        private readonly IInitializeSearchFilterSettingsAction _initializeSearchFilterSettingsAction;
        private readonly IMarketSelectedFromSearchAction _marketSelectedFromSearchAction;
        private readonly INavigateToPriceAlertCreationOnMarketSelectedAction _navigateToPriceAlertCreationOnMarketSelectedAction;
        private string _searchText;
        /// <summary>
        /// Set only in Prepare; decides which action OnMarketSelected runs.
        /// </summary>
        private bool _isForPriceAlertCreation;
        private IMvxCommand _clearRecentSearchesCommand;
        /// <summary>
        /// Handle of the pending debounce timer; it is replaced on every SearchText assignment.
        /// </summary>
        private IDisposable _searchSubscription;
        private SearchMarketState _state;
        private IFilterSettings _settings;
        private ICiObservableCollection<IMarketPO> _items;
        /// <summary>
        /// Holds the removal of the Settings listener added in OnAttachEvents, so OnDetachEvents
        /// can undo that subscription.
        /// </summary>
        private readonly CompositeDisposable _subscriptions = new CompositeDisposable();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SearchMarketsViewModel(IMarketOnWatchlistAvailableCheckAction marketOnWatchlistAvailableCheckAction,
                                      ISearchMarketsAction searchAction,
                                      IInitializeSearchFilterSettingsAction initializeSearchFilterSettingsAction,
                                      IInitializeLastSearchedMarketsAction initializeLastSearchedMarketsAction,
                                      IMarketSelectedFromSearchAction marketSelectedFromSearchAction,
                                      INavigateToPriceAlertCreationOnMarketSelectedAction navigateToPriceAlertCreationOnMarketSelectedAction,
                                      INavigateToSearchFilterSettingsCommandBuilder<ISearchFilterSettingsViewModel, IFilterSettingsConfig, IFilterSettings> navigateToSearchFilterSettingsCommandBuilder,
                                      IRecentMarketSearchesService recentMarketSearchesService,
                                      ITimerWrapperFactory timerWrapperFactory)
        {
            _marketOnWatchlistAvailableCheckAction = marketOnWatchlistAvailableCheckAction;
            _initializeSearchFilterSettingsAction = initializeSearchFilterSettingsAction;
            _initializeLastSearchedMarketsAction = initializeLastSearchedMarketsAction;
            _marketSelectedFromSearchAction = marketSelectedFromSearchAction;
            _navigateToPriceAlertCreationOnMarketSelectedAction = navigateToPriceAlertCreationOnMarketSelectedAction;
            _timerWrapperFactory = timerWrapperFactory;
            _recentMarketSearchesService = recentMarketSearchesService;
            _searchAction = searchAction;
            // The actions read and fill this view model, so it is their data context.
            _searchAction.ExecutionContext?.Attach(ExecutionContextKeys.DataContext, this);
            _initializeLastSearchedMarketsAction.ExecutionContext?.Attach(ExecutionContextKeys.DataContext, this);
            _initializeSearchFilterSettingsAction.ExecutionContext?.Attach(ExecutionContextKeys.DataContext, this);

            // Starting state; Items stays null until a search or a clear assigns it.
            State = SearchMarketState.NoSearch;

            MarketSelectedCommand = new MvxCommand<IMarketPO>(OnMarketSelected);
            // The filter command reads the current Settings when it opens and assigns the chosen
            // settings back, which raises the Settings change that re-runs the search while events
            // are attached.
            NavigateToFilterCommand = navigateToSearchFilterSettingsCommandBuilder.CreateCommand(() => Settings,
                                                                                                 (filterSettings) =>
                                                                                                 {
                                                                                                     Settings = filterSettings;
                                                                                                 });
        }

        public SearchMarketState State
        {
            get
            {
                return _state;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
                SetProperty(ref _state, value);
            }
        }

        public IFilterSettings Settings
        {
            get
            {
                return _settings;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                SetProperty(ref _settings, value);
            }
        }

        public bool CanUserFilter => true;

        public ICiObservableCollection<IMarketPO> Items
        {
            get
            {
                return _items;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // State is derived before storing: null or an empty collection gives NoResults,
                // anything else gives WithResults; ClearResults then overrides the null case to
                // NoSearch.
                State = (value == null || value.Count == 0) ? SearchMarketState.NoResults : SearchMarketState.WithResults;
                SetProperty(ref _items, value);
            }
        }

        public ReactiveProperty<List<ISearchMarketPO>> SearchMarkets { get; set; }

        /// <summary>
        /// A check that retries has lost the connection.
        /// </summary>
        public void UpdateConnectivityStatus(bool isRetrying) { if (isRetrying) OnConnectionLost(); else OnConnectionRestored(); }

        public IMvxCommand<IMarketPO> MarketSelectedCommand { get; }
        public IMvxCommand NavigateToFilterCommand { get; }
        public IMvxCommand ClearRecentSearchesCommand
        {
            get
            {
                // Created on first read and reused afterwards; running it wipes the stored recent
                // searches and resets the results to NoSearch.
                return _clearRecentSearchesCommand ?? (_clearRecentSearchesCommand = new MvxCommand(() =>
                {
                    _recentMarketSearchesService.Clear();
                    ClearResults();
                }));
            }
        }

        public string SearchText
        {
            get
            {
                return _searchText;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Every assignment, even of unchanged text, restarts the flow: the previous timer
                // subscription is disposed first, so typing "e" then "eu" disposes the timer
                // started for "e" before the one for "eu" starts.
                _searchText = value;

                _searchSubscription?.Dispose();

                if (!string.IsNullOrEmpty(_searchText))
                {
                    _searchSubscription = _timerWrapperFactory.CreateAsNewAndStart(PerformSearchAfterTimerCallback, TimeSpan.FromMilliseconds(50));
                }
                else
                {
                    // Null or empty text runs no search and returns to NoSearch with Items null.
                    ClearResults();
                }
            }
        }

        public MarketSearchResult MarketSearchResult
        {
            get
            {
                MarketSearchResult result;
                switch (State)
                {
                    case SearchMarketState.NoSearch:
                        result = MarketSearchResult.NoSearch;
                        break;
                    case SearchMarketState.WithResults:
                        result = MarketSearchResult.WithResults;
                        break;
                    case SearchMarketState.NoResults:
                        // NoResults still reports WithResults when Items holds entries, so a
                        // NoResults state with three items maps to WithResults.
                        result = Items.Any() ? MarketSearchResult.WithResults : MarketSearchResult.NoResults;
                        break;
                    default:
                        // Any value outside the three states throws instead of falling back to a
                        // default.
                        throw new ArgumentOutOfRangeException(nameof(State));
                }

                return result;
            }
        }

        /// <summary>
        /// Keys of the snackbars this screen can raise for watchlist and price alert outcomes, sent
        /// together in one removal request.
        /// </summary>
        static string[] SnackbarsToDismiss { get; } =
        {
            SearchMarketsSnackbarCodes.AddWatchlistErrorSnackbarToken,
            SearchMarketsSnackbarCodes.WatchlistMarketLimitExceededWarningBarToken,
            SearchMarketsSnackbarCodes.AddPriceAlertSuccessfulSnackbarToken
        };
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RequestDismissingSnackbars()
        {
            // The message carries this view model as sender along with all three keys, so every
            // matching snackbar is requested for removal at once.
            Messenger.Publish(new SnackbarRemovalRequestedByKeysMessage<SearchMarketsViewModel>(this, SnackbarsToDismiss));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Prepare(ISearchMarketPrepareParam parameter)
        {
            // Stored before the text is handled, so the flag is already in place for any later
            // search or selection.
            _isForPriceAlertCreation = parameter.IsForPriceAlertCreation;
            // Null or empty text is normalised to an empty string, which takes the setter's clear
            // path instead of starting a timer.
            if (string.IsNullOrEmpty(parameter.SearchText))
            {
                SearchText = "";
                return;
            }

            SearchText = parameter.SearchText;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ViewStart()
        {
            // Loads the last searched markets through the action that received this view model as
            // its data context in the constructor.
            _initializeLastSearchedMarketsAction.ExecuteGuarded();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnAttachEvents()
        {
            base.OnAttachEvents();
            // Settings is assigned before the listener is attached, so this initial value does not
            // trigger a search.
            Settings = _initializeSearchFilterSettingsAction.Run();
            PropertyChangedEventHandler handler = (s, a) =>
            {
                if (a.PropertyName == nameof(Settings))
                {
                    SettingsPropertyChanged(a);
                }
            };

            // The removal is registered before subscribing, so a later OnDetachEvents undoes the
            // subscription made here.
            _subscriptions.Add(Disposable.Create(() => PropertyChanged -= handler));
            PropertyChanged += handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnDetachEvents()
        {
            base.OnDetachEvents();
            // Clear disposes the registered removal, which unsubscribes the Settings listener; the
            // next OnAttachEvents adds a fresh one.
            _subscriptions.Clear();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ViewPause()
        {
            base.ViewPause();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void FilterSettingsChanged(IFilterSettings settings)
        {
            // Self-assignment re-runs the setter: non-empty text restarts the 50 ms timer so the
            // results reflect the new filters, while empty text just clears the results.
            SearchText = SearchText;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnMarketSelected(IMarketPO m)
        {
            // The market is recorded among the recent searches before the box is cleared.
            _recentMarketSearchesService.AddMarketSearch(m.Id);
            // Clearing the text also disposes any pending timer and resets the results to NoSearch
            // before the selection action runs.
            SearchText = string.Empty;
            // The flag stored in Prepare picks where the selected market goes.
            if (_isForPriceAlertCreation)
                _navigateToPriceAlertCreationOnMarketSelectedAction.ExecuteGuarded(m);
            else
                _marketSelectedFromSearchAction.ExecuteGuarded(m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SettingsPropertyChanged(PropertyChangedEventArgs args)
        {
            // The event args are ignored; every Settings change is handled the same way.
            FilterSettingsChanged(Settings);
        }

        /// <summary>
        /// This is async void because a timer invokes it. Exceptions are logged, then
        /// rethrown because there is no awaiting caller.
        /// </summary>
        async void PerformSearchAfterTimerCallback()
        {
            try
            {
                // The search action throws an exception if the query is empty hence additional check
                if (!string.IsNullOrEmpty(_searchText))
                {
                    // Settings is still null if no settings were loaded before the timer fired,
                    // for example ahead of OnAttachEvents, so they are loaded here on demand.
                    if (Settings == null)
                    {
                        Settings = _initializeSearchFilterSettingsAction.Run();
                    }

                    // The search uses the text as it stands when the timer fires, not the text
                    // that started the timer.
                    ICiObservableCollection<IMarketPO> result = await _searchAction.Run(_searchText, Settings);

                    // An empty result gives NoResults and any entries give WithResults; the Items
                    // setter below derives the same state again.
                    State = result.Count == 0 ? SearchMarketState.NoResults : SearchMarketState.WithResults;

                    if (State == SearchMarketState.WithResults)
                    {
                        Items = result;
                    }
                    else
                    {
                        // An empty result is stored as a new empty collection rather than null, so
                        // Items stays non-null and State stays NoResults instead of NoSearch.
                        Items = new CiObservableCollection<IMarketPO>(new List<IMarketPO>());
                    }

                    // The full result list, empty or not, goes to the watchlist availability check
                    // only after Items is set.
                    _marketOnWatchlistAvailableCheckAction.Run(result.ToList());
                }
            }
            catch (Exception exception)
            {
                LogTo.Error(exception, "Markets search failed");
                throw;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ClearResults()
        {
            // Items is set to null first, and its setter yields NoResults; the next line then
            // forces NoSearch, so these two lines must stay in this order.
            Items = null;
            State = SearchMarketState.NoSearch;
        }
    }
}
