/*
 * Drives the markets search-and-browse tab by loading the market tags and a list of up to 20
 * popular markets, and by reacting to view lifecycle calls. On a first start the tag load begins
 * without being awaited, while the popular markets are awaited and then copied into Items; later
 * starts only refill Items from the markets action. The _initialized flag links these paths: a
 * failed tag load or an account switch clears it, so the next start runs the full load again.
 * ViewResume and ViewPause pair an inbox-campaign subscription. Destroy, cache removal and account
 * switch dispose the action's markets.
 */
using FenvaRex.Mobile.Core.Actions.Markets;
using FenvaRex.Mobile.Core.Attributes;
using FenvaRex.Mobile.Core.Commands.Markets.Interfaces;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Messenger.Messages;
using FenvaRex.Mobile.Core.Messenger.Observers;
using FenvaRex.Mobile.Core.Messenger.Observers.Base;
using FenvaRex.Mobile.Core.Models.Markets;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.LocalyticsInbox.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.PresentationObjects.Tag.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Services.LocalyticsServices.Interfaces;
using FenvaRex.Mobile.Core.Services.PerformanceKPI.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Search;
using FenvaRex.Domain.Models.Interfaces;
using MvvmCross.Commands;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.ViewModels
{
    [TabBarTitle("MarketsSearchAndBrowseTitle")]
    public partial class MarketsSearchAndBrowseViewModel : CachedViewModel,
                                                   IMarketsSearchAndBrowseViewModel
    {
        /// <summary>
        /// Upper bound on the rows copied into Items: with 150 markets available only the first 20
        /// appear, and with 5 available all 5 appear.
        /// </summary>
        private const int MostPopularMarketsCount = 20;
        private readonly IInitializeSearchAndBrowseMarketsTagsAction _initializeSearchAndBrowseMarketsTagsAction;
        private readonly IInitializeSearchAndBrowseMarketsAction _initializeSearchAndBrowseMarketsAction;
        private readonly IInitializeSearchFilterSettingsAction _initializeSearchFilterSettingsAction;
        private readonly IMvxCommand<IMarketPO> _marketSelectedCommand;
        private readonly IPerformanceKPIService _performanceKpiService;

        //inbox campaign
        private readonly IInboxCampaignsService _inboxCampaignsService;
        /// <summary>
        /// Backing list for Items; ReInitializeMarkets clears and refills it in place, so bindings
        /// keep one instance for the view model's life.
        /// </summary>
        private readonly ICiObservableCollection<IPOBase> _observableMarketsList = new CiObservableCollection<IPOBase>();

        private readonly IActiveViewModelsService _activeViewModelsService;

        private MarketSearchTagsPO _tagsPO;
        /// <summary>
        /// Set as soon as a tag load starts, and cleared when that load throws or the account
        /// changes; HandleViewStart reads it to choose the first-start path.
        /// </summary>
        private bool _initialized;
        private IMvxCommand _searchMarketsCommand;
        private readonly ICiInteraction<IUnreadInboxCampaignsPO> _unreadInboxCampaignsUpdated = new CiInteraction<IUnreadInboxCampaignsPO>();
        /// <summary>
        /// Write-only request that the next HandleViewStart consumes: it applies the default state,
        /// then clears the request.
        /// </summary>
        private bool _setToDefaultOnViewStart;
        /// <summary>
        /// Kept between ViewResume and ViewPause so that the matching unsubscribe can be made.
        /// </summary>
        private MvvmCross.Plugin.Messenger.MvxSubscriptionToken _unreadInboxCampaignsToken;
        private readonly ICiInteraction _showSpotlightIfNeeded = new CiInteraction();

        public MarketsSearchAndBrowseViewModel(IInitializeSearchAndBrowseMarketsAction initializeSearchAndBrowseMarketsAction,
                                               IInitializeSearchAndBrowseMarketsTagsAction initializeSearchAndBrowseMarketsTagsAction,
                                               IInitializeSearchFilterSettingsAction initializeSearchFilterSettingsAction,
                                               IMarketSelectedCommandBuilder marketSelectedCommandBuilder,
                                               IPerformanceKPIService performanceKpiService,
                                               IInboxCampaignsService inboxCampaignsService,
                                               IActiveViewModelsService activeViewModelsService)
        {
            _initializeSearchAndBrowseMarketsAction = initializeSearchAndBrowseMarketsAction;
            _initializeSearchAndBrowseMarketsTagsAction = initializeSearchAndBrowseMarketsTagsAction;
            _initializeSearchFilterSettingsAction = initializeSearchFilterSettingsAction;
            // The selection command is built once here and reused by every MarketSelectedCommand
            // wrapper.
            _marketSelectedCommand = marketSelectedCommandBuilder.BuildCommand();
            _performanceKpiService = performanceKpiService;
            _inboxCampaignsService = inboxCampaignsService;
            _activeViewModelsService = activeViewModelsService;
            // Registers this view model as the data context of the tags action, when that action
            // has an execution context.
            _initializeSearchAndBrowseMarketsTagsAction.ExecutionContext?.Attach(ExecutionContextKeys.DataContext, this);
        }

        public override bool IsBusy
        {
            set
            {
                base.IsBusy = value;
            }
        }

        /// <summary>
        /// Created on first access and cached, so every later read returns the same command.
        /// </summary>
        public IMvxCommand SearchMarketsCommand => _searchMarketsCommand ??
                                                   (
                                                       _searchMarketsCommand = new MvxCommand(SearchMarkets)
                                                   );

        public ICiObservableCollection<IPOBase> Items => _observableMarketsList;

        public MarketSearchTagsPO TagsPO
        {
            get => _tagsPO;
            set
            {
                // SetProperty raises a change notification only when the new value differs from
                // the stored one.
                SetProperty(ref _tagsPO, value);
            }
        }

        public ICiInteraction<IUnreadInboxCampaignsPO> UnreadInboxCampaignsUpdated => _unreadInboxCampaignsUpdated;

        /// <summary>
        /// A new wrapper is returned on each read; items that are not IMarketPO reach the built
        /// command as null.
        /// </summary>
        public IMvxCommand<IPOBase> MarketSelectedCommand => new MvxCommand<IPOBase>(po => _marketSelectedCommand.Execute(po as IMarketPO));

        public bool SetToDefaultOnViewStart
        {
            set
            {
                _setToDefaultOnViewStart = value;
            }
        }

        public ICiInteraction ShowSpotlightIfNeededInteraction => _showSpotlightIfNeeded;

        /// <summary>
        /// Only the market search key is listed, so RequestDismissingSnackbars targets just the
        /// snackbars stored under that key.
        /// </summary>
        private static string[] SnackbarsToDismiss => new[] {ActiveViewModelsServiceKeys.MarketSearch};

        /// <summary>
        /// The default state shows the tags collapsed.
        /// </summary>
        public void SetToDefaultViewModel()
        {
            // Does nothing when the tags have not been loaded yet.
            _tagsPO?.TagsExpanded = false;
        }

        /// <summary>
        /// Another account may see other markets: the list is built afresh on the next start.
        /// </summary>
        public Task OnAccountSwitched(IUser user)
        {
            UnsubscribeMarkets();
            _initializeSearchAndBrowseMarketsAction.Reset();
            // Clearing the flag sends the next HandleViewStart down the first-start path, which
            // reloads both the tags and the popular markets.
            _initialized = false;
            return Task.CompletedTask;
        }

        public void RequestDismissingSnackbars()
        {
            // The message carries this view model as sender along with the key list, so the
            // receiver removes only those snackbars.
            Messenger.Publish(new SnackbarRemovalRequestedByKeysMessage<MarketsSearchAndBrowseViewModel>(this, SnackbarsToDismiss));
        }


        public override async void ViewStart()
        {
            // ViewStart returns to its caller at the first await, so the lifecycle does not wait
            // for the markets to load.
            await HandleViewStart();
        }

        /// <summary>
        /// Subscribes on each resume, and ViewPause removes the subscription, so inbox updates are
        /// forwarded only between resume and pause.
        /// </summary>
        public override void ViewResume()
        {
            //inbox campaign
            _unreadInboxCampaignsToken = Messenger.Subscribe<UnreadInboxCampaignsMessage>(UnreadInboxCampaignsMessageReceived);
        }

        public override void ViewPause()
        {
            Messenger.Unsubscribe<UnreadInboxCampaignsMessage>(_unreadInboxCampaignsToken);
        }

        public override void ViewDestroy(bool viewFinishing = true)
        {
            // The tags' load may have failed (a session the server refused), leaving no TagsPO.
            if (_tagsPO != null)
                _tagsPO.OnTagsExpanded -= TagsPOOnTagsExpanded;
            // Markets are disposed on every destroy, while the action reset below follows only
            // when the view is finishing.
            UnsubscribeMarkets();

            if (viewFinishing)
            {
                _initializeSearchAndBrowseMarketsAction.Reset();
            }
        }

        public override void RemovedFromCache()
        {
            UnsubscribeMarkets();
            // Eviction from the view model cache releases the markets and resets the action, as a
            // finishing destroy does.
            _initializeSearchAndBrowseMarketsAction.Reset();
        }

        private void TagsPOOnTagsExpanded(object sender, EventArgs e)
        {
            if (sender is IMarketSearchTagsPO tagsPO)
            {
                // The tag that was selected when the tags expanded is marked selected before its
                // inner view opens.
                tagsPO.SelectedTag.IsSelected = true;

                NavigateToInnerTagView(tagsPO.SelectedTag);
            }

            // The handler detaches itself from _tagsPO, so each subscription handles a single
            // expansion.
            _tagsPO.OnTagsExpanded -= TagsPOOnTagsExpanded;
        }

        /// <summary>
        /// A requested default state is applied once; the first start also loads the most popular
        /// markets into the list.
        /// </summary>
        private async Task HandleViewStart()
        {
            if (_setToDefaultOnViewStart)
            {
                SetToDefaultViewModel();
            }

            // Cleared unconditionally, so the default state is applied only on the start right
            // after it was requested.
            _setToDefaultOnViewStart = false;

            // Captured before InitializeOnViewStart runs, because that method sets _initialized
            // before its first await; reading the flag afterwards would always see true.
            var firstStart = !_initialized;
            InitializeOnViewStart();

            if (firstStart)
            {
                // On the first start InitializeOnViewStart has only begun the tag load, so the
                // list is filled here once the popular markets are ready; on later starts
                // InitializeOnViewStart fills it itself.
                await _initializeSearchAndBrowseMarketsAction.InitializePopularAsync();
                ReInitializeMarkets();
            }
        }

        private void SearchMarkets()
        {
            NavigationService.Navigate<SearchMarketsViewModel>();
        }

        private void UnsubscribeMarkets()
        {
            // Disposes the action's markets; Items itself is not cleared here.
            _initializeSearchAndBrowseMarketsAction?.DisposeMarekts();
        }

        /// <summary>
        /// Returns to HandleViewStart at its first await, so the tag load may still be running
        /// while the popular markets load.
        /// </summary>
        private async void InitializeOnViewStart()
        {
            if (_initialized)
            {
                // Already initialized: the tags stay as they are and only the market list is
                // rebuilt.
                ReInitializeMarkets();
                return;
            }

            _initialized = true;

            // The caller does not wait for the tag initialization to finish; if it fails, the flag is
            // cleared so the next start loads the tags again.
            try
            {
                var initializeSearchAndBrowseMarketsTask = _initializeSearchAndBrowseMarketsTagsAction.Initialize();
                await Task.WhenAll(initializeSearchAndBrowseMarketsTask);
            }
            catch (Exception)
            {
                _initialized = false;
            }
        }

        private void ReInitializeMarkets()
        {
            // Items is emptied first so that repeated starts replace rows rather than append to
            // them.
            _observableMarketsList.Clear();

            _initializeSearchAndBrowseMarketsAction.InitializeAllMarkets();

            // Take stops after 20 entries and ToList copies them, so the adds below iterate a
            // snapshot rather than the action's list.
            var marketsSource = _initializeSearchAndBrowseMarketsAction.MarketsObservableList.Take(MostPopularMarketsCount).ToList();

            marketsSource.ForEach(po => _observableMarketsList.Add(po));
        }

        private void NavigateToInnerTagView(ISearchTagPO poSelectedTag)
        {
            // Prepare for navigation to inner tag
            _performanceKpiService.StartInnerTagPerformanceKPI();

            // The KPI timer is started before navigating so that navigation and the inner
            // view's load fall inside the measured span.
            NavigationService.Navigate<MarketsSearchInnerTagViewModel, IMarketsSearchInnerParams>(
                new MarketsSearchInnerParams(poSelectedTag));
        }

        private IEnumerable<IMessageObserver> GetCustomObservers()
        {
            // The observer gets the same list instance that Items exposes, together with this view
            // model.
            yield return new MarketsPOPropertyChangedObserver(Messenger, _observableMarketsList, this);
        }

        private void UnreadInboxCampaignsMessageReceived(UnreadInboxCampaignsMessage message)
        {
            // The unread-campaign data is passed unchanged to the view through the interaction.
            _unreadInboxCampaignsUpdated.Raise(message.UnreadInboxCampaigns);
        }

        private void AfterMarketSelected(IPOBase po)
        {
        }
    }
}
