/*
 * Loads a capped number of markets, either the most popular or those of one tag, into a list of
 * presentation objects that callers read from MarketsObservableList. After a load, each market is
 * subscribed and the watchlist-availability check runs over the list. DisposeMarekts and
 * InitializeAllMarkets unsubscribe and resubscribe that same list, and Reset or InitializeEmpty
 * replace it. Callers pass the tag and the count as one tuple through the guarded run.
 */
using System;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.Services.Device.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using MapsterMapper;

namespace FenvaRex.Mobile.Core.Actions.Markets
{
    public class InitializeSearchAndBrowseMarketsAction : GuardedDataContextAction<CiObservableCollection<IPOBase>, ValueTuple<int,int>>, IInitializeSearchAndBrowseMarketsAction
    {
        /// <summary>
        /// Sentinel tag id meaning no tag; when Execute receives it, it asks for popular markets
        /// instead.
        /// </summary>
        public const int DefaultTag = -1;

        /// <summary>
        /// The count InitializePopularAsync passes, so at most 20 popular markets are requested.
        /// </summary>
        private const int PopularMarketsCount = 20;

        private readonly IMapper _mapper;
        private readonly IMarketsRepository _marketsRepository;
        private readonly IDeviceInfoService _deviceInfoService;
        private readonly IUserRepository _userRepository;
        private readonly IMarketOnWatchlistAvailableCheckAction _marketOnWatchlistAvailableCheckAction;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public InitializeSearchAndBrowseMarketsAction(
            IMarketsRepository marketsRepository,
            IDeviceInfoService deviceInfoService,
            IMapper mapper,
            IUserRepository userRepository,
            IMarketOnWatchlistAvailableCheckAction marketOnWatchlistAvailableCheckAction)
        {
            _marketsRepository = marketsRepository;
            _deviceInfoService = deviceInfoService;
            _mapper = mapper;
            _userRepository = userRepository;
            _marketOnWatchlistAvailableCheckAction = marketOnWatchlistAvailableCheckAction;
        }

        /// <summary>
        /// It has no initializer and the constructor does not assign it, so it returns false.
        /// </summary>
        protected override bool ShouldNotifyAboutLongOperation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// The markets of the last run; null until a run or InitializeEmpty, and again after Reset.
        /// </summary>
        public CiObservableCollection<IPOBase> MarketsObservableList { get; private set; }

        /// <summary>
        /// The first part is the tag whose markets are loaded (DefaultTag: the most popular
        /// markets), the second how many at most.
        /// </summary>
        protected override async Task Execute((int, int) parameter, CancellationToken cancellationToken = default)
        {
            var (tagId, count) = parameter;
            var markets = tagId == DefaultTag
                ? await _marketsRepository.GetPopularMarkets(count, cancellationToken)
                : await _marketsRepository.GetMarketsByTagId(tagId, count, cancellationToken);
            // Each run builds a new collection rather than filling the old one, so bindings must
            // read the property again to see the new markets.
            MarketsObservableList = new CiObservableCollection<IPOBase>(markets.GetMarkets().Select(_mapper.Map<IMarket, IMarketPO>));
            InitializeAllMarkets();
            // OfType narrows the IPOBase elements to markets; here every element is a mapped
            // market.
            _marketOnWatchlistAvailableCheckAction.Run(MarketsObservableList.OfType<IMarketPO>().ToList());
        }

        /// <summary>
        /// A failed load (the guard has handled its error) leaves an empty list to show.
        /// </summary>
        public async Task InitializePopularAsync()
        {
            await ExecuteGuarded((DefaultTag, PopularMarketsCount));
            // If the guarded run failed before assigning, the property is null only on a first run
            // or after Reset. In that case ??= fills it with an empty list; a list from an earlier
            // successful run is kept instead.
            MarketsObservableList ??= new CiObservableCollection<IPOBase>();
        }

        /// <summary>
        /// Subscribes the loaded markets to their prices again (DisposeMarekts unsubscribes them).
        /// </summary>
        public void InitializeAllMarkets()
        {
            // Requires MarketsObservableList to be set; it is null before any load or
            // InitializeEmpty, and after Reset.
            foreach (var market in MarketsObservableList.OfType<IMarketPO>())
                market.Subscribe();
        }

        public void InitializeEmpty() => MarketsObservableList = new CiObservableCollection<IPOBase>();

        public void DisposeMarekts()
        {
            // With no list, the empty collection expression makes the loop do nothing.
            foreach (var market in MarketsObservableList?.OfType<IMarketPO>() ?? [])
                market.Unsubscribe();
        }

        /// <summary>
        /// Drops the list without unsubscribing its markets.
        /// </summary>
        public void Reset() => MarketsObservableList = null;
    }
}
