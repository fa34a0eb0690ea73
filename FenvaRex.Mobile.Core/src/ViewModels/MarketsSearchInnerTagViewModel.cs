/*
 * Shows the markets of one opened tag as two tiles, popular and all, and each tile holds its own
 * list and busy handler. Prepare takes the tag parameters and fills the all-markets list at once,
 * either from the popular action's existing markets or with loading placeholders. It also starts
 * filling the popular list in the background. That list is filled only after both the
 * popular-market load and the tag popularity load complete. ViewDestroy disposes both actions'
 * markets, clears both lists and resets both actions.
 */
using FenvaRex.Mobile.Core.Actions.Markets;
using FenvaRex.Mobile.Core.Attributes;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.Messenger.Observers;
using FenvaRex.Mobile.Core.Messenger.Observers.Base;
using FenvaRex.Mobile.Core.Models.BusyHandlers;
using FenvaRex.Mobile.Core.Models.Common.Interfaces;
using FenvaRex.Mobile.Core.Models.Markets;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.Services.Analytics.Interfaces;
using FenvaRex.Mobile.Core.Services.PerformanceKPI.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Search;
using Humanizer;
using MvvmCross.Commands;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.ViewModels
{
    public partial class MarketsSearchInnerTagViewModel : ViewModelBase<IMarketsSearchInnerParams>,
                                                  IMarketsSearchInnerTagViewModel
    {
        private readonly IAnalyticsService _analyticsService;
        /// <summary>
        /// Gets InitializeEmpty at prepare time and is disposed and reset at destroy; its markets
        /// are not copied into either list here.
        /// </summary>
        private readonly IInitializeSearchAndBrowseMarketsAction _initializeSearchAndBrowseMarketsAction;
        /// <summary>
        /// Holds the first constructor parameter, which supplies the popular list and also the
        /// markets copied into the all list.
        /// </summary>
        private readonly IInitializeSearchAndBrowseMarketsAction _initializeSearchAndBrowsePopularMarketsAction;
        private readonly IInitializeSearchAndBrowseMarketsTagsAction _initializeSearchAndBrowseMarketsTagsAction;
        private readonly IInitializeTagsPopularityMarketsAction _initializeTagsPopularityMarketsAction;
        private readonly IPerformanceKPIService _performanceKpiService;

        /// <summary>
        /// Set in Prepare and read by HasMoreTags and by the tag popularity load; it stays null
        /// until Prepare runs.
        /// </summary>
        private IMarketsSearchInnerParams _tagParameter;
        private IMarketsPopularityTypeViewModel _selectedCollectionItem;

        private MarketSearchTagsPO _tagsPO;

        /// <summary>
        /// Exposed as Items and used as the all tile's list; it holds up to 150 markets or twenty
        /// placeholders.
        /// </summary>
        private readonly ICiObservableCollection<IPOBase> _observableAllMarkets = new CiObservableCollection<IPOBase>();
        private readonly ICiObservableCollection<IPOBase> _observablePopularMarkets = new CiObservableCollection<IPOBase>();

        /// <summary>
        /// Applied before the filter to IMarketPO, so fewer rows can result: taking 150 entries
        /// that include 3 non-market entries yields 147.
        /// </summary>
        private const int AllMarketsCount = 150;

        /// <summary>
        /// Caps the rows copied from the popular action into PopularItems; with 12 available, all
        /// 12 are added.
        /// </summary>
        private const int PopularMarketsCount = 20;
        private IMvxCommand _searchMarketsCommand;

        private readonly ICiObservableCollection<IMarketsPopularityTypeViewModel> _collectionItems;

        private readonly AllMarketsBusyHandler _allMarketsBusyHandler;
        private readonly PopularMarketsBusyHandler _popularMarketsBusyHandler;

        public MarketsSearchInnerTagViewModel(IInitializeSearchAndBrowseMarketsAction initializeSearchAndBrowsePopularMarketsAction,
                                              IInitializeSearchAndBrowseMarketsAction initializeSearchAndBrowseMarketsAction,
                                              IInitializeSearchAndBrowseMarketsTagsAction initializeSearchAndBrowseMarketsTagsAction,
                                              IInitializeTagsPopularityMarketsAction initializeTagsPopularityMarketsAction,
                                              IAnalyticsService analyticsService,
                                              IPerformanceKPIService performanceKpiService)
        {
            _initializeSearchAndBrowseMarketsAction = initializeSearchAndBrowseMarketsAction;
            _initializeSearchAndBrowsePopularMarketsAction = initializeSearchAndBrowsePopularMarketsAction;
            _initializeSearchAndBrowseMarketsTagsAction = initializeSearchAndBrowseMarketsTagsAction;
            _initializeTagsPopularityMarketsAction = initializeTagsPopularityMarketsAction;
            _analyticsService = analyticsService;
            _performanceKpiService = performanceKpiService;

            _allMarketsBusyHandler = new AllMarketsBusyHandler();
            _popularMarketsBusyHandler = new PopularMarketsBusyHandler();
            // Gives the tags popularity action this view model as its data context, when that
            // action has an execution context.
            _initializeTagsPopularityMarketsAction.ExecutionContext?.Attach(ExecutionContextKeys.DataContext, this);

            // The popular tile comes first and the all tile second; each wraps the collection and
            // busy handler created above, so PopularItems and Items back the tiles' content.
            _collectionItems = new CiObservableCollection<IMarketsPopularityTypeViewModel>
            {
                MarketsPopularityTypeViewModel.Create(resourceText: "PopularTileTitle",
                                                   iconText: "&#xe967;",
                                                   observableCollection: _observablePopularMarkets,
                                                   parentItemType: POConstants.PopularMarkets,
                                                   busyHandler: _popularMarketsBusyHandler),
                MarketsPopularityTypeViewModel.Create(resourceText: "AllTitleOption",
                                                   iconText: "&#xf051;",
                                                   observableCollection: _observableAllMarkets,
                                                   parentItemType: POConstants.AllMarkets,
                                                   busyHandler: _allMarketsBusyHandler),
            };
        }

        public ICiObservableCollection<IPOBase> Items => _observableAllMarkets;

        public ICiObservableCollection<IPOBase> PopularItems => _observablePopularMarkets;

        /// <summary>
        /// Built on first access and cached for later reads.
        /// </summary>
        public IMvxCommand SearchMarketsCommand => _searchMarketsCommand ??
                                                   (
                                                       _searchMarketsCommand = new MvxCommand(SearchMarkets)
                                                   );

        public MarketSearchTagsPO TagsPO
        {
            get => _tagsPO;
            set
            {
                SetProperty(ref _tagsPO, value);
            }
        }

        public ICiObservableCollection<IMarketsPopularityTypeViewModel> CollectionItems => _collectionItems;

        public AllMarketsBusyHandler AllMarketsBusyHandler => _allMarketsBusyHandler;

        public PopularMarketsBusyHandler PopularMarketsBusyHandler => _popularMarketsBusyHandler;

        public IMarketsPopularityTypeViewModel SelectedCollectionItem
        {
            get => _selectedCollectionItem;
            set
            {
                // Null is ignored, so once a tile is selected the selection can move but never be
                // cleared.
                if (value == null)
                {
                    return;
                }

                // The old tile is deselected before the swap and the new one selected after;
                // assigning the tile already selected runs both calls on it and leaves it
                // selected.
                _selectedCollectionItem?.SetSelected(false);
                SetProperty(ref _selectedCollectionItem, value);
                _selectedCollectionItem.SetSelected(true);
            }
        }

        /// <summary>
        /// True only when the opened tag has more than one sub-tag.
        /// </summary>
        public bool HasMoreTags => _tagParameter?.MarketTag.Children?.Count > 1;

        public override void Prepare(IMarketsSearchInnerParams parameter)
        {
            _tagParameter = parameter;

            // FillAllMarkets runs first and sees the placeholder path, so the tag's markets, which
            // may come from the cache at once, take the placeholders' place rather than precede them.
            FillAllMarkets();
            // Starts the popular load and returns at its first await, so Prepare does not wait for
            // the popular markets.
            FillPopularMarkets();
        }

        private void SearchMarkets()
        {
            NavigationService.Navigate<SearchMarketsViewModel>();
        }

        public override void ViewDestroy(bool viewFinishing = true)
        {
            // Unlike the tab view model, destroy here resets both actions whatever viewFinishing
            // holds.
            UnsubscribeMarkets();
            _initializeSearchAndBrowsePopularMarketsAction.Reset();
            _initializeSearchAndBrowseMarketsAction.Reset();
        }

        private async void FillPopularMarkets()
        {
            // Both loads start before either is awaited, so they run at the same time; if either
            // throws, the await rethrows and no rows are added.
            var initializePopularMarketsTask = _initializeSearchAndBrowsePopularMarketsAction.InitializePopularAsync();
            var tagsPopularityTask = _initializeTagsPopularityMarketsAction.Initialize(_tagParameter);

            await Task.WhenAll(initializePopularMarketsTask, tagsPopularityTask);

            var marketsSource = _initializeSearchAndBrowsePopularMarketsAction.MarketsObservableList
                                                                               .Take(PopularMarketsCount)
                                                                               .ToList();

            // Rows are appended to whatever PopularItems already holds; nothing is cleared first.
            marketsSource.ForEach(po => _observablePopularMarkets.Add(po));

            // PopularItems returns the same collection instance, so this notification prompts bindings to
            // refresh after the batch has been added.
            RaisePropertyChanged(nameof(PopularItems));
        }

        private void FillAllMarkets()
        {
            // The all action is set up empty; the rows shown come from the popular action below.
            _initializeSearchAndBrowseMarketsAction.InitializeEmpty();

            // When the popular action already has a list, its markets are shown directly and no
            // placeholders are made.
            if (_initializeSearchAndBrowsePopularMarketsAction.MarketsObservableList != null)
            {
                var allMarkets = _initializeSearchAndBrowsePopularMarketsAction.MarketsObservableList
                                                                               .Take(AllMarketsCount)
                                                                               .OfType<IMarketPO>()
                                                                               .ToList();

                // The filtered batch is added in a single AddRange call.
                _observableAllMarkets.AddRange(allMarkets);
                return;
            }

            var lightsAllMarkets = new List<IPOBase>();

            // Twenty placeholder rows stand in for the markets while they load; each is marked as
            // a light construct and given a fixed loading name.
            for (int i = 0; i < 20; i++)
            {
                var po = new MarketPO()
                {
                    IsLightConstruct = true,
                    Name = "LOADING"
                };

                // Each placeholder raises its colour interaction with the same fixed value before
                // it is added.
                po.ColourChangedInteraction.Raise("00000000");

                lightsAllMarkets.Add(po);
            }

            _observableAllMarkets.AddRange(lightsAllMarkets);
        }

        private void UnsubscribeMarkets()
        {
            // Each action's markets are disposed before the list that shows them is cleared.
            _initializeSearchAndBrowsePopularMarketsAction?.DisposeMarekts();
            _observablePopularMarkets?.Clear();

            _initializeSearchAndBrowseMarketsAction?.DisposeMarekts();
            _observableAllMarkets?.Clear();
        }

        private IEnumerable<IMessageObserver> GetCustomObservers()
        {
            // The iterator body runs only when it is enumerated, so both observers get the tile
            // selected at that moment, which is null before any selection.
            yield return new MarketsPOPropertyChangedObserver(Messenger, _observablePopularMarkets, _selectedCollectionItem);
            yield return new MarketsPOPropertyChangedObserver(Messenger, _observableAllMarkets, _selectedCollectionItem);
        }
    }
}
