/*
 * Fetches the market tags from the tags repository and sets them on the tags view model. Each tag
 * is wrapped in a tag presentation object built with the mapper, and all of them are held in one
 * search-tags object together with the navigation service.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Models.Markets;
using FenvaRex.Mobile.Core.PresentationObjects.BrowseMarkets;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using MapsterMapper;
using MvvmCross.Navigation;

namespace FenvaRex.Mobile.Core.Actions.Markets
{
    public class InitializeSearchAndBrowseMarketsTagsAction : GuardedDataContextAction<IMarketsSearchTagsViewModel, int>, IInitializeSearchAndBrowseMarketsTagsAction
    {
        /// <summary>
        /// Only Initialize passes this value; Execute never reads its parameter.
        /// </summary>
        public const int DefaultTag = -1;

        private readonly IMvxNavigationService _navigationService;
        private readonly ITagsRepository _tagsRepository;
        private readonly IMapper _mapper;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public InitializeSearchAndBrowseMarketsTagsAction(
            IMvxNavigationService navigationService,
            ITagsRepository tagsRepository,
            IMapper mapper)
        {
            _navigationService = navigationService;
            _tagsRepository = tagsRepository;
            _mapper = mapper;
        }

        /// <summary>
        /// The tag id argument has no effect on what is loaded: every run fetches all tags.
        /// </summary>
        public Task Initialize() => ExecuteGuarded(DefaultTag);

        /// <summary>
        /// Shows the server's tag tree on the view model.
        /// </summary>
        protected override async Task Execute(int parameter, CancellationToken cancellationToken = default)
        {
            // No cancellation token is passed, so cancelling the run does not stop this fetch.
            var tags = await _tagsRepository.GetTags();
            // ToList builds each MarketTagPO once here rather than again on every enumeration of
            // the tags.
            DataContext.TagsPO = new MarketSearchTagsPO(_navigationService, tags.Select(tag => (IMarketTagPO)new MarketTagPO(tag, _mapper)).ToList());
        }
    }
}
