/*
 * Searches the server for markets that match a query and a set of filter settings, and delivers
 * the results in two ways. Execute uses the view model's own settings, maps the results, runs the
 * watchlist check on them and, once the check's callback arrives, publishes them on the main
 * thread to the view model's SearchMarkets property, which OnDataContextAttached creates. Run
 * returns the mapped results directly, without the watchlist check and without filtering out
 * removed index members. Every search replaces the shared cancellation source that Cancel signals.
 */
using MapsterMapper;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Markets.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Factories.Other.Interfaces;
using FenvaRex.Mobile.Core.Services.Analytics.Interfaces;
using FenvaRex.Mobile.Core.Services.PerformanceKPI.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Domain.Adapter.Inputs;
using FenvaRex.Domain.Inputs.Interfaces;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using MvvmCross;
using MvvmCross.Base;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Timers;
using Reactive.Bindings;
using SOLRIRO.ModularisationBucket.ActionParams;
using ISearchMarketPO = FenvaRex.Mobile.Core.PresentationObjects.Market.Interfaces.ISearchMarketPO;

namespace FenvaRex.Mobile.Core.Actions.Markets
{
    public class SearchMarketsAction : GuardedDataContextAction<ISearchMarketsViewModel, string>, ISearchMarketsAction
    {
        private readonly IMarketsRepository _marketsRepository;

        private readonly IAnalyticsService _analyticsService;

        private readonly IMarketOnWatchlistAvailableCheckAction _marketOnWatchlistAvailableCheckAction;

        private readonly IInitializeSearchFilterSettingsAction _initializeSearchFilterSettingsAction;

        private readonly IMapper _mapper;

        private readonly IPerformanceKPIService _performanceKpiService;

        private readonly IUserRepository _userRepository;

        private readonly IMvxMainThreadAsyncDispatcher _mvxMainThreadAsyncDispatcher;

        /// <summary>
        /// This source belongs to the latest search only: each Search replaces it, so Cancel
        /// reaches only the search started last.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SearchMarketsAction(IMarketsRepository marketsRepository,
                                   IAnalyticsService analyticsService,
                                   IMarketOnWatchlistAvailableCheckAction marketOnWatchlistAvailableCheckAction,
                                   IInitializeSearchFilterSettingsAction initializeSearchFilterSettingsAction,
                                   IMapper mapper,
                                   IPerformanceKPIService performanceKpiService,
                                   IUserRepository userRepository,
                                   IMvxMainThreadAsyncDispatcher mvxMainThreadAsyncDispatcher)
        {
            _marketsRepository = marketsRepository;
            _analyticsService = analyticsService;
            _marketOnWatchlistAvailableCheckAction = marketOnWatchlistAvailableCheckAction;
            _initializeSearchFilterSettingsAction = initializeSearchFilterSettingsAction;
            _mapper = mapper;
            _performanceKpiService = performanceKpiService;
            _userRepository = userRepository;
            _mvxMainThreadAsyncDispatcher = mvxMainThreadAsyncDispatcher;
        }

        /// <summary>
        /// Returning false switches off the base's run-on-background-thread flag for this action.
        /// </summary>
        protected override bool ShouldRunOnBackgroundThread
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => false;
        }

        /// <summary>
        /// Returning false switches off the base's long-operation notification flag, so typing a
        /// query raises no such notice.
        /// </summary>
        protected override bool ShouldNotifyAboutLongOperation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Cancel()
        {
            // The null check makes a Cancel that comes before any search a no-op.
            _cancellationTokenSource?.Cancel();
        }

        /// <summary>
        /// An empty query cannot be searched.
        /// </summary>
        public bool CanExecute(string searchQuery) => !string.IsNullOrEmpty(searchQuery);

        /// <summary>
        /// The guarded run searches with the view model's current filter settings, so those
        /// settings must be in place before it starts.
        /// </summary>
        protected override async Task Execute(string searchQuery, CancellationToken cancellationToken = default) =>
            FillDataContextWithResults(await Search(searchQuery, DataContext.Settings, cancellationToken));

        /// <summary>
        /// Run passes no caller token, so only Cancel can stop its search. Its collection holds
        /// every mapped market, with no filtering and no watchlist check.
        /// </summary>
        public async Task<ICiObservableCollection<IMarketPO>> Run(string searchQuery, IFilterSettings settings) =>
            new CiObservableCollection<IMarketPO>(_mapper.Map<List<Domain.Models.Interfaces.IMarket>, List<ISearchMarketPO>>((await Search(searchQuery, settings)).ToList()));

        /// <summary>
        /// Asks the server for the query's markets; Cancel stops this search.
        /// </summary>
        private async Task<IList<Domain.Models.Interfaces.IMarket>> Search(string searchQuery, IFilterSettings settings, CancellationToken cancellationToken = default)
        {
            // A null or empty query throws here instead of reaching the repository, so callers
            // should check CanExecute first.
            if (!CanExecute(searchQuery))
                throw new ArgumentException("An empty query cannot be searched.", nameof(searchQuery));
            // The linked source is cancelled when either the caller's token or Cancel fires.
            _cancellationTokenSource = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
            var markets = await _marketsRepository.SearchMarkets(new MarketSearchForm(searchQuery, settings), _cancellationTokenSource.Token);
            return markets.GetMarkets();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnActionSourceAttached(ActionSource actionSource)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnDataContextAttached(ISearchMarketsViewModel dataContext)
        {
            // Each attached view model gets a fresh, empty reactive property. The results callback
            // later sets its Value, so the property must exist by then.
            dataContext.SearchMarkets = new ReactiveProperty<List<ISearchMarketPO>>();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FillDataContextWithResults(IList<Domain.Models.Interfaces.IMarket> results)
        {
            // The mapping takes a List, so the IList results are copied into one first.
            var marketPOList = _mapper.Map<List<Domain.Models.Interfaces.IMarket>, List<ISearchMarketPO>>(results.ToList());

            // The results are shown only after the watchlist check reports back through the
            // callback below. Retry status from the check is passed to the view model's
            // UpdateConnectivityStatus.
            _marketOnWatchlistAvailableCheckAction.Invoke(
                new MarketOnWatchlistAvailableCheckParams
                {
                    RetryStatusNotifyAction = DataContext.UpdateConnectivityStatus,
                    DataContext = new InlineMarketOnWatchlistAvailableCheckDataContext(
                        marketPOList,
                        marketIsOnWatchlistAvailable =>
                        {
                            // The callback's work is queued on the main thread, where the
                            // presentation objects and the view model's property are changed.
                            _mvxMainThreadAsyncDispatcher.ExecuteOnMainThreadAsync(() =>
                            {
                                // The check's answer is written onto the same mapped objects,
                                // through a second data context over that list with a null
                                // callback.
                                _marketOnWatchlistAvailableCheckAction.ApplyResults(
                                        new MarketOnWatchlistAvailableCheckResults(marketIsOnWatchlistAvailable),
                                        new InlineMarketOnWatchlistAvailableCheckDataContext(marketPOList, null));

                                // Markets whose index composition status is Removed are left out,
                                // so three results with one Removed publish two.
                                DataContext.SearchMarkets.Value = marketPOList.Where(market => market.IndexCompositionStatus != PresentationObjects.Market.Enums.MarketIndexCompositionStatusPO.Removed).ToList();
                            });
                        })
                });
        }
    }
}
