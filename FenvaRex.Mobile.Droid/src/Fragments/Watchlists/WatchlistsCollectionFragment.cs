/*
 * Shows the user's watchlists as tabs, with the markets of the selected watchlist in a recycler
 * list below them. The list supports an edit mode with drag-to-reorder and delete, and it can show
 * a spotlight walkthrough. OnCreateView first looks up the views and builds the adapter, then
 * binds them to WatchlistsCollectionViewModel, because every binding targets those fields. After
 * that the view model drives the fragment through bound properties: the selected watchlist swaps
 * the list and its scroll position, and the edit state toggles the row separators and the menu
 * icon. Watchlist rename, delete and collection-change messages reach the tabs and the fragment
 * through message observers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.RecyclerView.Widget;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Enums.Spotlight;
using FenvaRex.Mobile.Core.Messenger.Observers.Base;
using FenvaRex.Mobile.Core.PresentationObjects.Spotlight;
using FenvaRex.Mobile.Core.Spotlight.Orchestrators.Abstractions;
using FenvaRex.Mobile.Droid.Adapters.Watchlists;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Droid.Controls.Common;
using FenvaRex.Mobile.Droid.Controls.RecyclerViews;
using FenvaRex.Mobile.Droid.Controls.App.TabLayout;
using FenvaRex.Mobile.Droid.Controls.App.TabLayout.Base;
using FenvaRex.Mobile.Droid.Converters.Watchlists;
using FenvaRex.Mobile.Droid.Decorators;
using FenvaRex.Mobile.Droid.Extensions.RecyclerViewExtensions;
using FenvaRex.Mobile.Droid.Fragments.Base;
using FenvaRex.Mobile.Droid.Helpers;
using FenvaRex.Mobile.Droid.Interfaces;
using FenvaRex.Mobile.Droid.Messenger.Observers.Watchlist;
using FenvaRex.Mobile.Droid.Services;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Droid.UILibrary;
using FenvaRex.Mobile.Core.Resources;
using FenvaRex.Mobile.Droid.Extensions;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using SOLRIRO.Watchlists.Application.PresentationObjects.Interfaces;
using SOLRIRO.Watchlists.Application.ViewModels;
using View = Android.Views.View;
using TextView = Android.Widget.TextView;
using MvvmCross.Platforms.Android.Binding.Views;
using MvvmCross.Plugin.Visibility;
using Android.OS;
using Android.Views;
using Android.Content;
using Android.Runtime;

namespace FenvaRex.Mobile.Droid.Fragments.Watchlists
{
    /// <summary>
    /// Presented inside the shell's fragment container as a non-cached fragment that is added to
    /// the back stack and clears any existing back-stack entries.
    /// </summary>
    [CiTabPresentation(typeof(ShellViewModel),
        Resource.Id.ci_fragment_container,
        isCacheableFragment: false,
        enter: Resource.Animation.enterLeft,
        exit: Resource.Animation.exitLeft,
        popEnter: Resource.Animation.enterLeft,
        popExit: Resource.Animation.exitLeft,
        addToBackstack: true,
        tag: nameof(WatchlistsCollectionFragment),
        popBackStack: MvxPopBackStack.ClearAllExisting,
        doNotPopChildView: true)]
    [Register("fenvarex.mobile.droid.fragments.WatchlistsCollectionFragment")]
    public class WatchlistsCollectionFragment : TabFragmentBase<WatchlistsCollectionViewModel>,
        IOnStartDragListener
    {
        /// <summary>
        /// Clear-binding key for the edit menu bindings, so they can be removed and rebuilt without
        /// touching the main binding set.
        /// </summary>
        public const string EditMenuKey = nameof(EditMenuKey);

        /// <summary>
        /// Resolved from the MvvmCross IoC container; it supplies the shared recycled view pool
        /// that the market list uses.
        /// </summary>
        private readonly ICiRecyclerViewPoolsManager _ciRecyclerViewPoolsManager =
            MvvmCross.Mvx.IoCProvider.Resolve<ICiRecyclerViewPoolsManager>();
        /// <summary>
        /// Saved layout-manager states keyed by watchlist Id, so each tab restores its own scroll
        /// position for the lifetime of this fragment instance.
        /// </summary>
        private readonly Dictionary<int, IParcelable> _savedStates = new Dictionary<int, IParcelable>();

        private WatchlistMarketsAdapter _watchlistMarketsAdapter;
        private ItemTouchHelper _itemTouchHelper;
        private SeparatorItemDecoration _itemSeparator;
        private IWatchlistPO _selectedWatchList;
        private ICiInteraction _showSpotlightIfNeededInteraction;
        private ICiInteraction _refreshWatchlistInteraction;
        private bool _isInEditState;

        private CiRecyclerView _recyclerView;
        private MvxFrameControl _marketHeader;
        private EmptyStateView _emptyStateView;
        private IMenuItem _editMenuItem;
        private View _quickTradingEnabledBanner;
        private CiTextView _quickTradingBannerLabel;
        private Group _quickTradingBannerVisibilityGroup;
        private TabLayoutBase _tabs;
        private PageTitleWithOptionsView _pageTitleWithOptionsView;


        /// <summary>
        /// Assigns the spotlight interaction first so its Requested event is subscribed before any
        /// bound value can raise it.
        /// </summary>
        protected override void Bind(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<MvvmCross.Platforms.Android.Views.IMvxFragmentView<WatchlistsCollectionViewModel>, WatchlistsCollectionViewModel> set)
        {
            AssignOneTimeValues();

            set.Bind(NoWatchlistLabel)
                .For(v => v.Visibility)
                .To((WatchlistsCollectionViewModel vm) => vm.IsNoWatchlistInfoVisible)
                .WithConversion<MvxVisibilityValueConverter>();

            // The header's DataContext is the whole view model, so the header's inner bindings
            // resolve against the same view model.
            set.Bind(_marketHeader)
                .For(v => v.DataContext)
                .To(po => po);

            set.Bind(_marketHeader)
                .For(v => v.Visibility)
                .To(po => po.CurrentWatchlistHasMarkets)
                .WithConversion<MvxVisibilityValueConverter>();

            //Empty State
            set.Bind(_emptyStateView)
                .For(p => p.ClickCommand)
                .To(vm => vm.ViewMarketsCommand);

            set.Bind(_emptyStateView)
                .For(p => p.Visibility)
                .To(vm => vm.IsEmptyWatchlistInfoVisible)
                .WithConversion<MvxVisibilityValueConverter>();

            set.Bind(_quickTradingBannerVisibilityGroup)
                .For(p => p.Visibility)
                .To(vm => vm.IsInQuickTradeState)
                .WithConversion<MvxVisibilityValueConverter>();

            set.Bind(_watchlistMarketsAdapter)
                .For(p => p.ItemClick)
                .To(vm => vm.NavigateToTradeCommand);

            // ItemsSource follows the selected tab's Markets, so changing SelectedCollectionItem
            // swaps the whole list.
            set.Bind(_watchlistMarketsAdapter)
                .For(p => p.ItemsSource)
                .To(vm => vm.SelectedCollectionItem.Markets);


            set.Bind(_watchlistMarketsAdapter)
                .For(p => p.IsInEditState)
                .To(vm => vm.IsInEditState);

            // The fragment also binds to edit state, so its own setter can add or remove the row
            // separators.
            set.Bind(this)
                .For(p => p.IsInEditState)
                .To(vm => vm.IsInEditState);

            set.Bind(_watchlistMarketsAdapter)
               .For(p => p.ReorderItemCommand)
               .To(vm => vm.ReorderMarketCommand);

            set.Bind(_watchlistMarketsAdapter)
               .For(p => p.DeleteItemCommand)
               .To(vm => vm.DeleteMarketCommand);

            set.Bind(_tabs)
               .For(v => v.ItemsSource)
               .To(vm => vm.CollectionItems);

            // The inverted converter hides the tabs whenever the no-watchlist label is shown.
            set.Bind(_tabs)
                .For(v => v.Visibility)
                .To(vm => vm.IsNoWatchlistInfoVisible)
                .WithConversion<MvxInvertedVisibilityValueConverter>();

            set.Bind(_tabs)
               .For(v => v.ActionItemsSource)
               .To(vm => vm.TabBarActionCollectionItems);

            set.Bind(_tabs)
                .For(v => v.SelectedItem)
                .To(vm => vm.SelectedCollectionItem);

            // Routes the selection through SelectedWatchlist so the scroll position is saved and
            // restored on each tab switch.
            set.Bind(this)
                .For(v => v.SelectedWatchlist)
                .To(vm => vm.SelectedCollectionItem);
        }

        protected override void SetupColors()
        {
            base.SetupColors();
            var themeProvider = ViewModel.ThemeRepository;
            // Theme keys return colours that are converted to Android colours; the separator
            // decoration only exists after InitializeViewFields.
            _itemSeparator.SeparatorColor = themeProvider["underlineColor"].ToAndroidColor();

            _quickTradingEnabledBanner.SetBackgroundColor(themeProvider["quickTradeBannerBackgroundColor"].ToAndroidColor());

            _emptyStateView.ImageName = "View_Markets";

            NoWatchlistLabel.SetTextColor(themeProvider[ThemeConstants.tabLayoutUnderlineColor].ToAndroidColor());
        }

        protected override void SetupTexts()
        {
            base.SetupTexts();

            var localizationProvider = ViewModel.LocalizationProvider;

            _emptyStateView.Message = localizationProvider[LocalizableStrings.NoMarketsAddSome];
            _emptyStateView.ButtonText = localizationProvider[LocalizableStrings.ViewMarkets];
            NoWatchlistLabel.Text = localizationProvider[LocalizableStrings.NoItemsToDisplay];
            _quickTradingBannerLabel.Text = localizationProvider[LocalizableStrings.QuickTradingEnabledBanner];
            _pageTitleWithOptionsView.Title = localizationProvider[LocalizableStrings.WatchlistsTitle];
        }

        /// <summary>
        /// Holds bindings that are read once instead of observed.
        /// </summary>
        private void AssignOneTimeValues()
        {
            ShowSpotlightInteraction = ViewModel.ShowSpotlightIfNeededInteraction;
        }

        /// <summary>
        /// OnCreateOptionsMenu can run more than once, so the previous edit-menu bindings are
        /// cleared by key before the new set is applied; otherwise bindings to stale menu items
        /// would pile up.
        /// </summary>
        private void BindEditMenu()
        {
            this.ClearBindings(EditMenuKey);
            var set = this.CreateBindingSet<WatchlistsCollectionFragment, WatchlistsCollectionViewModel>();

            // The converter turns the edit-state boolean into the menu item's icon.
            set.Bind(_editMenuItem)
                .For("MenuItemIcon")
                .To(vm => vm.IsInEditState)
                .WithConversion<WatchlistEditingToButtonImageConverter>();

            set.ApplyWithClearBindingKey(EditMenuKey);
        }

        /// <summary>
        /// The value is the selected watchlist; switching saves the outgoing list's layout state
        /// and restores the incoming one's.
        /// </summary>
        public IWatchlistPO SelectedWatchlist
        {
            get => _selectedWatchList;
            set
            {
                // A null selection is ignored, so the previous watchlist and its scroll position
                // stay in place.
                if (value == null)
                {
                    return;
                }

                var layoutManager = _recyclerView.GetLayoutManager();

                if (_selectedWatchList != null)
                {
                    // The outgoing state must be captured before _selectedWatchList changes, or it
                    // would be stored under the new Id.
                    _savedStates[_selectedWatchList.Id] = layoutManager.OnSaveInstanceState();
                }

                _selectedWatchList = value;

                // Example: scroll tab A, then select B for the first time: A's state is stored and
                // B scrolls to position 0. Selecting A again stores B and restores A's saved
                // state.
                if (_savedStates.ContainsKey(_selectedWatchList.Id))
                {
                    layoutManager.OnRestoreInstanceState(_savedStates[_selectedWatchList.Id]);
                }
                else
                {
                    layoutManager.ScrollToPosition(0);
                }

            }
        }

        /// <summary>
        /// Unsubscribes from the old interaction before subscribing to the new one, so the handler
        /// is never attached to two interactions and is not attached twice to one.
        /// </summary>
        public ICiInteraction ShowSpotlightInteraction
        {
            get => _showSpotlightIfNeededInteraction;
            set
            {
                if (_showSpotlightIfNeededInteraction != null)
                {
                    _showSpotlightIfNeededInteraction.Requested -= OnSpotlightIfNeededRequested;
                }

                _showSpotlightIfNeededInteraction = value;

                if (_showSpotlightIfNeededInteraction != null)
                {
                    _showSpotlightIfNeededInteraction.Requested += OnSpotlightIfNeededRequested;
                }
            }
        }

        /// <summary>
        /// Edit mode drops the row separators, and leaving edit mode adds them back.
        /// </summary>
        public bool IsInEditState
        {
            get => _isInEditState;
            set
            {
                _isInEditState = value;

                if (value)
                {
                    _recyclerView.RemoveItemDecoration(_itemSeparator);
                    return;
                }

                _recyclerView.AddItemDecoration(_itemSeparator);
            }
        }

        public override string ScreenName => "Watchlists";

        protected override int FragmentId => Resource.Layout.fragment_watchlists_collection;

        protected override int? MenuResourceId => Resource.Menu.watchlists_collection_menu;


        /// <summary>
        /// Looked up again on every access rather than cached in a field.
        /// </summary>
        private TextView NoWatchlistLabel => FindViewById<TextView>(Resource.Id.txt_no_watchlist);

        /// <summary>
        /// InitializeViewFields must run after the base call, which builds FragmentView, and before
        /// Bind, which needs the fields.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
            Bundle savedInstanceState)
        {
            AllowOnlyPortraitMode();
            base.OnCreateView(inflater, container, savedInstanceState);
            HasOptionsMenu = true;
            InitializeViewFields();
            Bind();

            return FragmentView;
        }

        /// <summary>
        /// Spotlight is offered only when the base allows it and the WatchlistDetails spotlight has
        /// not been shown yet.
        /// </summary>
        public override bool CanShowSpotlight()
        {
            return base.CanShowSpotlight() && !SpotlightInteractor.HasBeenShown(SpotlightScreen.WatchlistDetails);
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);

            // The edit action is taken to be the first item of watchlists_collection_menu.
            _editMenuItem = menu.GetItem(0);
            BindEditMenu();
        }

        /// <summary>
        /// Detaches the spotlight handler and disposes the tabs, then nulls the field so later code
        /// sees no tab layout.
        /// </summary>
        public override void OnDestroy()
        {
            base.OnDestroy();

            if (_showSpotlightIfNeededInteraction != null)
            {
                _showSpotlightIfNeededInteraction.Requested -= OnSpotlightIfNeededRequested;
            }

            _tabs?.Dispose();
            _tabs = null;
        }


        /// <summary>
        /// The edit command runs, and the base class still gets the item afterwards.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Resource.Id.action_edit)
            {
                ViewModel.EditWatchlistsCommand.Execute();
            }

            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Spotlights two targets: the header container and the first visible market row. It
        /// returns a completed null task when either target is missing or the fragment is hidden.
        /// </summary>
        public override Task<SpotlightOrchestratorBase> ShowSpotlightIfNeeded(View root)
        {
            if (!CanShowSpotlight())
            {
                return Task.FromResult<SpotlightOrchestratorBase>(null);
            }

            var views = new List<View>();

            var cfo = root.FindViewById(Resource.Id.cfo_fragment_watchlists_collection_layout_container_header)
                .ToCiBogusView(SpotlightPOs.WatchlistDetails.CFOHeader);

            var swipe = GetBogusSwipeableViewCell();

            views.Add(cfo);
            views.Add(swipe);

            // An empty list has no first child, so the swipe target is null and no spotlight is
            // shown.
            if (views.Any(x => x == null) || !IsVisible)
            {
                return Task.FromResult<SpotlightOrchestratorBase>(null);
            }

            var orchestrator = SpotlightDroidInteractor.ShowSpotlightIfNeeded(
                SpotlightScreen.WatchlistDetails,
                () => IsVisible,
                views.ToArray());

            // The adapter receives the orchestrator so its rows can work with the running
            // spotlight.
            _watchlistMarketsAdapter.SpotlightOrchestrator = orchestrator;

            return Task.FromResult<SpotlightOrchestratorBase>(orchestrator);
        }

        /// <summary>
        /// Called by the adapter, which receives this fragment as its IOnStartDragListener, to
        /// start a drag for the given row.
        /// </summary>
        public void OnStartDrag(RecyclerView.ViewHolder viewHolder)
        {
            _itemTouchHelper.StartDrag(viewHolder);
        }

        /// <summary>
        /// Yields the base observers first, then three watchlist observers. The rename observer
        /// works directly on the tab layout, so _tabs must already be found.
        /// </summary>
        protected override IEnumerable<IMessageObserver> GetObservers()
        {
            foreach (var current in base.GetObservers())
            {
                yield return current;
            }

            yield return new WatchlistRenamedDroidMessageObserver(_tabs);
            yield return new WatchlistDeletedDroidMessageObserver(this);
            yield return new WatchlistCollectionChangedDroidMessageObserver(this);
        }
        private void OnSpotlightIfNeededRequested(object sender, EventArgs e)
        {
            ShowSpotlight();
        }

        /// <summary>
        /// Wraps the first attached child, the top visible row, as the swipe spotlight target. It
        /// returns null when there is no child or no view holder for it.
        /// </summary>
        private CiBogusView GetBogusSwipeableViewCell()
        {
            var firtsItem = _recyclerView.GetChildAt(0);

            if (firtsItem == null)
            {
                return null;
            }

            var viewHolder = _watchlistMarketsAdapter.GetViewHolder(firtsItem);

            if (viewHolder == null)
            {
                return null;
            }

            var result = firtsItem.ToCiBogusView(SpotlightPOs.WatchlistDetails.Swipe);

            // The spotlight animation hooks make the row present its swipe menu after the
            // spotlight starts and hide it before the spotlight ends.
            result.SpotlightPO.AfterStartAnimation = viewHolder.PresentSwipe;

            result.SpotlightPO.BeforeEndAnimation = viewHolder.HideMenusIfNeeded;

            return result;
        }

        protected override void InitializeViewFields()
        {
            _recyclerView = FindViewById<CiRecyclerView>(Resource.Id.rv_fragment_watchlists_collection_markets);
            _marketHeader = FindViewById<MvxFrameControl>(Resource.Id.market_header);
            _tabs = FindViewById<FlexibleWidthTabLayout>(Resource.Id.tabs);
            // The adapter receives the binding context for its row bindings and this fragment as
            // its drag listener.
            _watchlistMarketsAdapter = new WatchlistMarketsAdapter(BindingContext, this);
            _emptyStateView = FindViewById<EmptyStateView>(Resource.Id.watchlist_empty_state);
            _quickTradingEnabledBanner = FindViewById<View>(Resource.Id.container_quick_trading);
            _quickTradingBannerLabel = FindViewById<CiTextView>(Resource.Id.label_quick_trading_banner);
            _quickTradingBannerVisibilityGroup =
                FindViewById<Group>(Resource.Id.group_quick_trading_banner_visibility);
            _pageTitleWithOptionsView = FindViewById<PageTitleWithOptionsView>(Resource.Id.page_title);

            // The separator decoration is created and attached here so the field holds a
            // reference. It is removed again at the end of this method, leaving the IsInEditState
            // binding to decide whether it shows.
            _itemSeparator = _recyclerView.AddItemSeparator();

            // The touch helper callback delegates move and swipe handling to the adapter.
            var callback = new SimpleItemTouchHelperCallback(_watchlistMarketsAdapter);
            _itemTouchHelper = new ItemTouchHelper(callback);
            _itemTouchHelper.AttachToRecyclerView(_recyclerView);

            _recyclerView.SetAdapter(_watchlistMarketsAdapter);

            _recyclerView.HasFixedSize = true;

            // Uses the shared simple-market pool so row views can be reused across lists that take
            // the same pool.
            _recyclerView.SetRecycledViewPool(_ciRecyclerViewPoolsManager
                .GetPoolFor(CiRecyclerViewPoolsManager.SimpleMarketPool));

            _recyclerView.RemoveItemDecoration(_itemSeparator);
            // Removing the item animator turns off the default add, remove and change animations
            // for the rows.
            _recyclerView.SetItemAnimator(null);
        }
    }
}
