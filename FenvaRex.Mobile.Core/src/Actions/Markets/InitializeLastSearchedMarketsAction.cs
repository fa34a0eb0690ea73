/*
 * Restores the recently searched markets into a search view model while its search text is empty.
 * The market Ids come from the recent-searches service and the markets are fetched in one
 * repository call. They are put back in the order of the saved Ids, mapped, and set as a new Items
 * collection. The watchlist-availability check then runs over them.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Common;
using MapsterMapper;

namespace FenvaRex.Mobile.Core.Actions.Markets
{
    public class InitializeLastSearchedMarketsAction : GuardedDataContextAction<ISearchMarketsViewModel>, IInitializeLastSearchedMarketsAction
    {
        private readonly IMarketsRepository _marketsRepository;
        private readonly IRecentMarketSearchesService _recentMarketSearchesService;
        private readonly IMarketOnWatchlistAvailableCheckAction _marketOnWatchlistAvailableCheckAction;
        private readonly IMapper _mapper;
        private readonly IUserRepository _userRepository;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public InitializeLastSearchedMarketsAction(
            IMarketsRepository marketsRepository,
            IRecentMarketSearchesService recentMarketSearchesService,
            IMarketOnWatchlistAvailableCheckAction marketOnWatchlistAvailableCheckAction,
            IMapper mapper,
            IUserRepository userRepository)
        {
            _marketsRepository = marketsRepository;
            _recentMarketSearchesService = recentMarketSearchesService;
            _marketOnWatchlistAvailableCheckAction = marketOnWatchlistAvailableCheckAction;
            _mapper = mapper;
            _userRepository = userRepository;
        }

        /// <summary>
        /// Shows the markets last picked from the search, while nothing is searched, each saying whether it is on a watchlist.
        /// </summary>
        protected override async Task Execute(CancellationToken cancellationToken = default)
        {
            var marketIds = _recentMarketSearchesService.GetRecentMarketSearches();
            // Nothing is loaded when no Ids are saved or some search text is already present, so
            // the results of a typed search are not overwritten.
            if (marketIds.Length == 0 || !string.IsNullOrEmpty(DataContext.SearchText))
                return;
            var markets = await _marketsRepository.GetMarketsByIds(marketIds, cancellationToken);
            // Ordering by each market's index in marketIds restores the saved order, which the
            // repository result need not keep: Ids [7, 3] with results returned as 3, 7 give 7, 3.
            // A returned market whose Id is not in the array gets index -1 and sorts first.
            DataContext.Items = new CiObservableCollection<IMarketPO>(markets.GetMarkets().OrderBy(market => Array.IndexOf(marketIds, market.Id)).Select(_mapper.Map<IMarket, IMarketPO>));
            // The check receives a separate list built from the items, not the observable
            // collection itself.
            _marketOnWatchlistAvailableCheckAction.Run(DataContext.Items.ToList());
        }

        /// <summary>
        /// Replaces the base handling of an attached action source with an empty body.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnActionSourceAttached(ActionSource actionSource) { }
    }
}
