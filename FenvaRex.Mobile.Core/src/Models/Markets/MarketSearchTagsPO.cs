/*
 * Presents a market's search tags: every tag goes into an observable collection, a shorter
 * collapsed subset is offered, and choosing a tag navigates to a view of related markets.
 * Expanding sets a flag and raises OnTagsExpanded for subscribers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.BrowseMarkets;
using FenvaRex.Mobile.Core.ViewModels;
using MvvmCross.Commands;
using MvvmCross.Navigation;

namespace FenvaRex.Mobile.Core.Models.Markets
{
    public class MarketSearchTagsPO : POBase
    {
        /// <summary>
        /// With 7, TagsExpandable needs at least 8 tags, and the collapsed subset keeps indexes 0
        /// to 5.
        /// </summary>
        private const int MinimumTagsCountToBeExpandable = 7;

        private readonly IMvxNavigationService _navigationService;
        private readonly IList<IMarketTagPO> _tags;

        private bool _tagsExpanded;

        public MarketSearchTagsPO(IMvxNavigationService navigationService, IList<IMarketTagPO> tags)
        {
            _navigationService = navigationService;
            _tags = tags;
            // A null tag list gives an empty MarketTags collection.
            MarketTags = new CiObservableCollection<IMarketTagPO>(_tags ?? new List<IMarketTagPO>());
        }

        public event EventHandler OnTagsExpanded;

        public IEnumerable<IMarketTagPO> GetCollapsedTags =>
            _tags.Where(t => _tags.IndexOf(t) < MinimumTagsCountToBeExpandable - 1);

        /// <summary>
        /// Each read builds a new command object, as does TagSelectionCommand.
        /// </summary>
        public IMvxCommand ExpandTagsCommand => new MvxCommand(_expandTags);

        public ICiObservableCollection<IMarketTagPO> MarketTags { get; }

        public IMvxCommand<IMarketTagPO> TagSelectionCommand => new MvxCommand<IMarketTagPO>(_searchRelatedMarket);

        public bool TagsExpanded
        {
            set => _tagsExpanded = value;
        }

        public bool TagsExpandable => _tags.Count > MinimumTagsCountToBeExpandable;

        private void _expandTags()
        {
            _tagsExpanded = true;
            OnTagsExpanded?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Opens the markets of the chosen tag.
        /// </summary>
        private async void _searchRelatedMarket(IMarketTagPO tag)
        {
            await _navigationService.Navigate<MarketsSearchInnerTagViewModel, IMarketsSearchInnerParams>(new MarketsSearchInnerParams(tag));
        }
    }
}
