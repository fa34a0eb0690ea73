/*
 * Acts as the root of the Watchlists tab. It shows the selected watchlist's markets in a table,
 * along with an empty-state view and a quick-trading banner. Bind builds a
 * WatchlistsTableViewSource wired to the instrument, expand and watchlist commands, binds its
 * items and permissions, and assigns it to the markets table. The view model pushes changes back
 * through write-only properties: SelectedWatchlist reloads the table, and two interaction
 * properties subscribe handlers that refetch data or show a spotlight. Appearing runs the resume
 * command, spotlight and analytics and turns off swipe-back; disappearing turns swipe-back back on
 * and clears the selection.
 */
using System;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.PresentationObjects;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.iOS.LifeCycle;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.ViewControllers.Base.Pager;
using FenvaRex.Mobile.iOS.Views;
using Foundation;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Ios.Presenters.Attributes;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewControllers.Watchlists
{
    /// <summary>
    /// Places this controller in the bottom tab bar, with a line icon for the unselected state and
    /// a solid icon for the selected state.
    /// </summary>
    [MvxTabPresentation(
        ViewModelType = typeof(WatchlistsCollectionViewModel),
        TabName = "WatchlistsTitle",
        TabIconName = "Watchlist_Line",
        TabSelectedIconName = "Watchlist_Solid",
        TabAccessibilityIdentifier = "BottomTabWatchlists")]
    [Register(nameof(WatchlistsCollectionViewController))]
    public class WatchlistsCollectionViewController
        : FlexibleWidthTableControllerBase<WatchlistsCollectionViewModel>
    {
        /// <summary>
        /// Backs ItemsTableView; every source assignment, reload and identifier in this class goes
        /// through this table.
        /// </summary>
        private readonly UITableView _marketsTableView;

        /// <summary>
        /// Enabled only while a watchlist is selected (see the SelectedWatchlist setter).
        /// </summary>
        private UIBarButtonItem _editButton;
        /// <summary>
        /// Last watchlist pushed by the binding; ViewDidDisappear clears it back to null.
        /// </summary>
        private IWatchlistPO _selectedWatchList;
        /// <summary>
        /// The interaction fields keep the assigned interactions referenced after their handlers
        /// are subscribed.
        /// </summary>
        private ICiInteraction _showSpotlightIfNeededInteraction;
        private ICiInteraction _refreshWatchlistInteraction;

        #region UI elements
#pragma warning disable CS0649
        [Outlet] private UIView ContainerView { get; set; }
        [Outlet] private NSLayoutConstraint ContainerViewToQuickTraidingBanner { get; set; }
        [Outlet] private UIView QuickTraidingBanner { get; set; }
        [Outlet] private CiLabel QuickTraidingBannerLabel { get; set; }
        [Outlet] private EmptyStateView WatchlistEmptyStateView { get; set; }
#pragma warning restore CS0649
        #endregion
        #region Lifecycle

        protected override void BeforeBinding()
        {
            base.BeforeBinding();
            // Stops content from extending under the navigation and tab bars.
            EdgesForExtendedLayout = UIRectEdge.None;
        }

        protected override void Bind(MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, WatchlistsCollectionViewModel> set)
        {
            base.Bind(set);
            BindMarkets(set);
        }

        protected override void SetupTexts()
        {
            base.SetupTexts();
            WatchlistEmptyStateView.TitleLabel.Text = AppStrings.WatchlistsEmptyStateTitle;
            WatchlistEmptyStateView.DescriptionLabel.Text = AppStrings.WatchlistsEmptyStateDescription;
            // The command runs on the main thread no matter which thread the empty-state view
            // calls this action on.
            WatchlistEmptyStateView.ButtonAction = () =>
            {
                InvokeOnMainThread(() => ViewModel.AddMarketToWatchlistsViewModelTapped.Execute());
            };
        }

        protected override void SetupColors()
        {
            base.SetupColors();
            QuickTraidingBanner.BackgroundColor = UIColor.FromName(AppColors.Orange100);
            QuickTraidingBannerLabel.TextColor = UIColor.FromName(AppColors.Orange900);
        }

        #endregion

        private void BindMarkets(MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, WatchlistsCollectionViewModel> set)
        {
            var source = new WatchlistsTableViewSource(this, ViewModel.InstrumentSelectedCommand, ViewModel.ViewExpandedCommand, ViewModel.WatchlistSelectedCommand);
            // When the source asks for a refresh, RefreshTableView assigns the table's current
            // source back to it.
            source.RequestRefreshWatchlists += (sender, args) => RefreshTableView();

            this.AddBindings(set, source);

            set.Bind(source)
                .For(vs => vs.ItemsSource)
                .To(vm => vm.SelectedWatchListMarkets);

            // There is no For clause, so permissions go to the source's default binding property.
            set.Bind(source).To(vm => vm.WatchlistPermissions);

            // Binding to the write-only SelectedWatchlist property sends each view-model change
            // through its setter.
            set.Bind(this)
                .For(v => v.SelectedWatchlist)
                .To(vm => vm.SelectedWatchlist);

            // Inverted: the empty state is visible only while IsWatchlistsEmpty is true.
            // StyleViews hides it before any value arrives.
            set.Bind(WatchlistEmptyStateView)
                .For(v => v.Hidden)
                .To(vm => vm.IsWatchlistsEmpty)
                .WithConversion<BoolInverterValueConverter>();

            _marketsTableView.Source = source;
            _marketsTableView.ReloadData();
        }

        #region Outbound methods

        /// <summary>
        /// Runs on each binding update. In filter mode a null value first toggles the table's edit
        /// mode. After that the Edit button is enabled only for a non-null watchlist, and the table
        /// reloads in every case.
        /// </summary>
        public IWatchlistPO SelectedWatchlist
        {
            set
            {
                if (ViewModel.IsFilterMode
                    && value == null)
                {
                    this.ToggleEditModeInWatlistTable();
                }

                _selectedWatchList = value;
                _editButton.Enabled = value != null;
                ResetCells();
            }
        }

        /// <summary>
        /// Setting an interaction subscribes a handler, which lets the view model ask for a fresh
        /// fetch with refresh enabled.
        /// </summary>
        public ICiInteraction RefreshWatchlistInteraction
        {
            set
            {
                _refreshWatchlistInteraction = value;
                _refreshWatchlistInteraction.RequestReceived += OnRefreshWatchlistInteractionRequested;
            }
        }

        public ICiInteraction ShowSpotlightIfNeededInteraction
        {
            set
            {
                _showSpotlightIfNeededInteraction = value;
                _showSpotlightIfNeededInteraction.RequestReceived += OnSpotlightIfNeededRequested;
            }
        }

        /// <summary>
        /// The as cast yields null if the table's source is anything other than a
        /// WatchlistsTableViewSource.
        /// </summary>
        protected override UITableViewSource ItemsTableViewSource => (_marketsTableView.Source as WatchlistsTableViewSource);

        protected override UITableView ItemsTableView => _marketsTableView;

        /// <summary>
        /// Opts out of the base class's title binding.
        /// </summary>
        protected override bool ShouldBindTitle => false;

        /// <summary>
        /// Content for the flexible-width base is hosted inside ContainerView.
        /// </summary>
        protected override UIView HostViewForContent => ContainerView;

        public override void ViewDidAppear(bool animated)
        {
            base.ViewDidAppear(animated);

            // The spotlight check runs on every appearance, and also on request through
            // ShowSpotlightIfNeededInteraction.
            ShowSpotlightIfNeeded();

            this.AnalyticsInteractions.WatchlistsViewControllerDidAppearInteraction(ViewModel);
            this.AnalyticsProvider.TrackScreenView(this);
            SetNeedsStatusBarAppearanceUpdate();

            // Clears the delegate and turns off swipe-back while this tab root is visible;
            // ViewDidDisappear restores both.
            NavigationController.InteractivePopGestureRecognizer.Delegate = null;
            NavigationController.InteractivePopGestureRecognizer.Enabled = false;
        }

        public override void ViewWillAppear(bool animated)
        {
            base.ViewWillAppear(animated);
            ViewModel.OnResumeCommand.Execute();
        }

        public override void ViewDidDisappear(bool animated)
        {
            // Makes this controller the gesture delegate again and re-enables it, undoing
            // ViewDidAppear before the base call.
            NavigationController.InteractivePopGestureRecognizer.Delegate = this;
            NavigationController.InteractivePopGestureRecognizer.Enabled = true;
            // Reset the watchlist in selected state, so we don't have any issues while going back from the
            // actobe orders deep link.
            _selectedWatchList = null;
            // Reloads so that no cell still reflects the selection just cleared.
            ResetCells();
            base.ViewDidDisappear(animated);
        }

        public override void DidMoveToParentViewController(UIViewController parent)
        {
            // A null parent means the controller is leaving its container, so events are unwired
            // and the title cleared before the base call.
            if (parent == null)
            {
                this.UnWireEvents();
                ViewModel.ClearTitle();
            }
            base.DidMoveToParentViewController(parent);
        }

        protected override void StyleViews(MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, WatchlistsCollectionViewModel> set)
        {
            // The same identifier is set again in SetupAccessibilityIdentifiers; this override
            // does not call the base implementation.
            _marketsTableView.AccessibilityIdentifier = AccessibilityIdentifiers.WatchlistsTableView;
            WatchlistEmptyStateView.Hidden = true;
            WatchlistEmptyStateView.TitleImage = UIImage.FromBundle("WatchlistsEmptyState");
        }

        /// <summary>
        /// Unlike the other overrides, this one does not call the base implementation, so only
        /// these two identifiers are set here.
        /// </summary>
        protected override void SetupAccessibilityIdentifiers()
        {
            QuickTraidingBanner.AccessibilityIdentifier = AccessibilityIdentifiers.WatchlistsQuickTraidingBanner;
            _marketsTableView.AccessibilityIdentifier = AccessibilityIdentifiers.WatchlistsTableView;
        }

        private void OnSpotlightIfNeededRequested(object sender, EventArgs e)
        {
            ShowSpotlightIfNeeded();
        }

        /// <summary>
        /// Exposed to the Objective-C runtime under the selector refresh, so it can be invoked by
        /// selector.
        /// </summary>
        [Export("refresh")]
        private Task RefreshWatchlists()
        {
            var taskSource = new TaskCompletionSource<bool>();
            // Makes the same refresh fetch that the refresh interaction handler makes.
            ViewModel.DoFetchDataCommand(refresh: true);

            return taskSource.Task;
        }

        private void ShowSpotlightIfNeeded()
        {
            // The view model builds the spotlight for this controller, and the result is passed to
            // ShowSpotlightUsing.
            this.ShowSpotlightUsing(ViewModel.RemoveFavouritesInstrumentSpotlight(this));
        }

        private void ResetCells()
        {
            _marketsTableView.ReloadData();
        }

        private void OnRefreshWatchlistInteractionRequested(object sender, EventArgs e)
        {
            ViewModel.DoFetchDataCommand(refresh: true);
        }

        private void RefreshTableView()
        {
            // Assigns the current source back to the table; this is how the source's
            // RequestRefreshWatchlists event is handled.
            _marketsTableView.Source = _marketsTableView.Source;
        }

        #endregion
    }
}
