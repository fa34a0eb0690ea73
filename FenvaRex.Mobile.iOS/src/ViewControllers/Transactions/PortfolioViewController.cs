/*
 * Shows a tabbed portfolio screen with one table whose source switches between a positions adapter
 * and a stop or limit order adapter, depending on the selected top-bar tab. Bind wires the view
 * model's network status, empty state, error notification, theme and interactions to the views.
 * The per-tab bindings are made under BindingsClearKey and rebuilt by BindToSelectedAdapter on
 * every appearance and whenever the top-bar selection actually changes; ViewDidDisappear clears
 * them. View-model interactions arrive through setter-only properties bound in Bind, and two of
 * them keep their subscription disposables in fields so that a new value replaces the old
 * subscription. After each table reload or list refresh request, the top bar, list selector and
 * busy or empty state are brought up to date.
 */
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.Models.Common;
using FenvaRex.Mobile.Core.Resources;
using FenvaRex.Mobile.Core.Services;
using FenvaRex.Mobile.Core.ViewModels.Portfolio;
using FenvaRex.Mobile.DotNet.Standard.Extensions;
using FenvaRex.Mobile.Helpers;
using FenvaRex.Mobile.iOS.Constants;
using FenvaRex.Mobile.iOS.Controls;
using FenvaRex.Mobile.iOS.Converters.Base;
using FenvaRex.Mobile.iOS.DataSources.TableSources.Transactions.Positions;
using FenvaRex.Mobile.iOS.DataSources.TableSources.Transactions.Stop;
using FenvaRex.Mobile.iOS.DataSources.TableSources.Transactions.Limit;
using FenvaRex.Mobile.iOS.Extensions;
using FenvaRex.Mobile.iOS.Interfaces;
using FenvaRex.Mobile.iOS.Styles;
using FenvaRex.Mobile.iOS.Styles.Helpers;
using FenvaRex.Mobile.iOS.ViewControllers.Base;
using FenvaRex.Mobile.iOS.ViewControllers.Base.Interfaces;
using FenvaRex.Mobile.iOS.ViewCells.UILibrary;
using FenvaRex.Mobile.iOS.Views.CollectionViewLayouts;
using FenvaRex.Mobile.iOS.Services;
using CoreGraphics;
using Foundation;
using MvvmCross.Base;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Ios.Binding.Views;
using MvvmCross.Platforms.Ios.Presenters.Attributes;
using UIKit;
using FenvaRex.Mobile.iOS.UILibrary;
using System;
using System.Collections;
using System.Collections.Specialized;
using MvvmCross.Plugin.Visibility;
using FenvaRex.Mobile.iOS.Views;
using MvvmCross.Commands;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using FenvaRex.Mobile.Shared.DemoDataImplementation;
using FenvaRex.Mobile.Core.Implementations;
using FenvaRex.Mobile.iOS.Presenters.UITests;
using FenvaRex.Mobile.Core.Analytics;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.iOS.ViewControllers.Transactions
{
    [MvxTabPresentation(TabName = "PortfolioTitle", TabIconName = "Portfolio_Line", TabSelectedIconName = "Portfolio_Solid",
        ViewModelType = typeof(PortfolioViewModel), TabAccessibilityIdentifier = "BottomTabPortfolio")]
    public class PortfolioViewController : TabsControllerBase<PortfolioViewModel>, ISubscribedTableViewHolder
    {
        /// <summary>
        /// Key under which the per-tab binding sets are created, so that ClearBindings with this
        /// key removes them as a group.
        /// </summary>
        const string BindingsClearKey = "BindingsClearKey";

        TopBarFixedWidthCollectionViewLayout _topBarFixedWidthCollectionViewLayout;

        UIView _mainContent;
        CiView _separatorView;

        /// <summary>
        /// Last top-bar index seen by the selection handler, so adapters are rebound only when the
        /// index really changes rather than on every selection event.
        /// </summary>
        nint _oldSelectedIndex;

        /// <summary>
        /// Subscription to the view model's RefreshCollectionSubscriptionsInteraction, replaced
        /// each time a CollectionsWithStatus raises CollectionChanged.
        /// </summary>
        IDisposable _refreshCollectionSubscriptionsInteraction;

        public CiListSelectorSegmentedControlView ListSegmentedControl { get; private set; }
        public EmptyStateView EmptyView { get; private set; }
        public CiUITableView ItemsTableView { get; private set; }
        /// <summary>
        /// Setter only: assigning a source replaces ItemsTableView.Source directly.
        /// </summary>
        public PositionsTableViewSource PositionsTableViewSource { set => ItemsTableView.Source = value; }

        IEnumerable _itemsStatusItemsSource;
        IDisposable _itemsStatusItemSourceSubscription;
        /// <summary>
        /// Stores the new collection and drops any earlier subscription, so at most one collection
        /// is observed at a time. If the value raises change notifications,
        /// CollectionChangedOnCollectionChanged is attached through a weak subscription. A null or
        /// non-notifying value leaves nothing subscribed.
        /// </summary>
        public IEnumerable ItemsStatusItemsSource
        {
            set
            {
                _itemsStatusItemsSource = value;

                if (_itemsStatusItemSourceSubscription != null)
                {
                    _itemsStatusItemSourceSubscription.Dispose();
                    _itemsStatusItemSourceSubscription = null;
                }

                if (_itemsStatusItemsSource is INotifyCollectionChanged orderCollection)
                {
                    _itemsStatusItemSourceSubscription = orderCollection.WeakSubscribe<PortfolioViewController, NotifyCollectionChangedEventArgs>(
                        this,
                        nameof(CollectionChangedOnCollectionChanged),
                        CollectionChangedOnCollectionChanged);
                }
            }
        }

        IDisposable _refreshListInteractionSubscription;
        ICiInteraction<bool> _refreshListInteraction;
        /// <summary>
        /// Attaches the title handler to each interaction assigned by the binding; the event
        /// payload pairs a tab enum with its new title.
        /// </summary>
        public ICiInteraction<System.ValueTuple<Enum, string>> SecondaryTabTitleChangedInteraction
        {
            set
            {
                value.Requested += SecondaryTabTitleChangedInteractionOnRequested;
            }
        }

        /// <summary>
        /// Forwards the actions to whatever source is on ItemsTableView at the moment the binding
        /// sets this value.
        /// </summary>
        public NavigationBarActions NavigationBarActions { set => ItemsTableView.Source.BindNavigation(value); }
        /// <summary>
        /// The previous subscription is disposed before the new one is taken. The subscription is
        /// weak, so the interaction does not keep the controller alive.
        /// </summary>
        public ICiInteraction<bool> RefreshListInteraction
        {
            set
            {
                _refreshListInteractionSubscription?.Dispose();
                _refreshListInteraction = value;
                _refreshListInteractionSubscription = _refreshListInteraction.WeakSubscribe<PortfolioViewController, bool>(this, nameof(RefreshListRequested), RefreshListRequested);
            }
        }

        IDisposable _segmentedControlSubscription;

        protected override bool ShouldBindTitle => false;

        protected int MaxVisibleTabs => DeviceUtils.UserInterfaceIdiomIsPhone ? 4 : 6;

        protected override UICollectionViewFlowLayout TopBarCollectionViewLayout => _topBarFixedWidthCollectionViewLayout;

        protected override UIView HostViewForContent => View;
        protected override UIView MainContent => _mainContent;

        /// <summary>
        /// Builds a new key string on each access from the two names, giving
        /// "PortfolioViewControllerTopBarCollectionViewCellKey".
        /// </summary>
        protected override NSString TopBarCollectionViewCellKey => new NSString($"{nameof(PortfolioViewController)}{nameof(TopBarCollectionViewCellKey)}");

        NavigationBarActions _navigationBarActions;

        public override void DidMoveToParentViewController(UIViewController parent)
        {
            base.DidMoveToParentViewController(parent);

            // A null parent means the controller is being removed from its container, so the
            // segmented control subscription is released here.
            if (parent == null)
            {
                _segmentedControlSubscription?.Dispose();
            }
        }

        public override void ViewDidAppear(bool animated)
        {
            // Top-bar visibility is recomputed before the base appearance logic runs.
            UpdateTopBarVisibility();
            base.ViewDidAppear(animated);
        }

        public override void ViewWillAppear(bool animated)
        {
            base.ViewWillAppear(animated);

            // The adapter for the selected tab is rebound on each appearance.
            BindToSelectedAdapter();

            ApplySwipeOptionsAvailability();
            // Detaching before attaching keeps exactly one reload handler, even though
            // ViewWillAppear runs on every appearance.
            ItemsTableView.OnDataReloaded -= ItemsTableViewOnOnDataReloaded;
            ItemsTableView.OnDataReloaded += ItemsTableViewOnOnDataReloaded;

            // Runs for index 3 in a left-to-right layout, or index 0 in right-to-left. It resets
            // the selection to 0 and moves the table below the list selector: y = selector height
            // + selector maxY, and height = content height − maxY − selector height − bottom
            // margin. For example, with a selector 25 tall ending at 25, y is 50 and the height is
            // H − 50 − margin. The selector is then advanced one segment and its dividers are
            // redrawn.
            if ((UIApplication.SharedApplication.UserInterfaceLayoutDirection != UIKit.UIUserInterfaceLayoutDirection.RightToLeft && TopBarSelectedIndex == 3) ||
                (UIApplication.SharedApplication.UserInterfaceLayoutDirection == UIKit.UIUserInterfaceLayoutDirection.RightToLeft && TopBarSelectedIndex == 0))
            {
                SetTopBarSelectedIndex(0);
                ItemsTableView.Frame = new CGRect(
                    ItemsTableView.Frame.X,
                    ListSegmentedControl.Frame.Height + ListSegmentedControl.Frame.GetMaxY(),
                    ItemsTableView.Frame.Width,
                    _mainContent.Frame.Height - ListSegmentedControl.Frame.GetMaxY() - ListSegmentedControl.Frame.Height - (int)AppSizing.TableViewBottomMargin);
                ListSegmentedControl.SelectNextSegment();
                ListSegmentedControl.UpdateDividers();
            }

            UpdateBusyLayerBinding();
        }

        /// <summary>
        /// Called whenever the table reports reloaded data, so the top bar, list selector and busy
        /// or empty state follow the current rows.
        /// </summary>
        void ItemsTableViewOnOnDataReloaded(object sender, System.EventArgs e)
        {
            UpdateTopBarVisibility();
            UpdateTopBarText();
            ShouldHideListSelectorView();
            SetIsBusyEmptyState();
        }

        /// <summary>
        /// Clears the navigation-bar bindings and the keyed per-tab bindings when the screen
        /// leaves; ViewWillAppear rebuilds the per-tab set through BindToSelectedAdapter.
        /// </summary>
        public override void ViewDidDisappear(bool animated)
        {
            base.ViewDidDisappear(animated);
            _navigationBarActions?.ClearBindings();
            this.ClearBindings(BindingsClearKey);
        }

        /// <summary>
        /// One-time bindings for the whole screen, as opposed to the per-tab adapter bindings that
        /// BindToSelectedAdapter recreates.
        /// </summary>
        protected override void Bind(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, PortfolioViewModel> set)
        {
            set.Bind(NetworkStatusControl).For(v => v.Text).To(viewModel => viewModel.NetworkStatusText);
            set.Bind(NetworkStatusControl).For(v => v.Visible).To(viewModel => viewModel.NetworkStatusVisible);
            set.Bind(ItemsTableView).For(v => v.ItemsSource).To(viewModel => viewModel.PositionsTotalsAdapterViewModel);
            set.Bind(EmptyView).For(v => v.Visible).To(viewModel => viewModel.IsEmptyStateVisible);

            set.Bind(EmptyView).For(v => v.EmptyStateTitleString).To(viewModel => viewModel.EmptyStateTitle);
            set.Bind(EmptyView).For(v => v.EmptyStateMessage).To(viewModel => viewModel.EmptyStateMessage);
            set.Bind(EmptyView).For(v => v.EmptyStateActionString).To(viewModel => viewModel.EmptyStateAction);
            set.Bind(EmptyView).For(v => v.EmptyStateAction)
                               .To(viewModel => viewModel.EmptyStateActionCommand);

            set.Bind(ItemsTableView).For(v => v.AutoScrollOnChange).To(viewModel => viewModel.IsAutoScrollEnabled);

            // These targets are setter-only properties on this controller, so each binding update
            // runs that setter's subscription logic.
            set.Bind(this).For(v => v.SecondaryTabTitleChangedInteraction).To(viewModel => viewModel.SecondaryTabTitleChangedInteraction);
            set.Bind(this).For(v => v.NavigationBarActions).To(viewModel => viewModel.NavigationBarActions);
            set.Bind(this).For(v => v.RefreshListInteraction).To(viewModel => viewModel.RefreshListInteraction);
            set.Bind(this).For(v => v.ItemsStatusItemsSource).To(viewModel => viewModel.ItemsStatusAdapterViewModel);

            // Top-bar items come from the view model, and the selected index then drives which
            // adapter is bound.
            set.Bind(TopBarCollectionViewSource).For(v => v.ItemsSource).To(viewModel => viewModel.TopBarModels);

            set.Bind(EmptyView).For(s => s.BindThemedTintColor()).To(vm => vm.Theme.Tint);

            set.Bind(this).For(cb => cb.ThemeChanged).To(vm => vm.RefreshThemeInteraction);

            set.Bind(ErrorNotificationInformationView).For(o => o.ErrorSubject).To(o => o.ValidateOrderErrorSubject);
            set.Bind(ErrorNotificationInformationView).For(cb => cb.BindThemedBackground()).To(vm => vm.Theme.ErrorNotificationBackground);
            set.Bind(ErrorNotificationInformationView).For(cb => cb.SetErrorMessageBackgroundColor()).To(vm => vm.Theme.ErrorNotificationBackground);
            set.Bind(ErrorNotificationInformationView).For(cb => cb.SetErrorMessageColor()).To(vm => vm.Theme.ErrorNotificationText);
            set.Bind(ErrorNotificationInformationView).For(cb => cb.BindThemedTintColor()).To(vm => vm.Theme.ErrorNotificationTint);

            // After the bindings are in place, the top bar is refreshed and the portfolio
            // spotlight may be shown.
            UpdateTopBarVisibility();

            ShowSpotlightIfNeeded();
        }

        protected override void BeforeBinding()
        {
            // Sets up the busy layer's corner bindings before the main Bind runs.
            UpdateBusyLayerBinding();
        }

        /// <summary>
        /// Item1 is converted to an int and used as the top-bar row in section 0, so an enum value
        /// of 2 updates row 2 with Item2. A null title is ignored. Any exception from the
        /// conversion or the cell update is logged instead of propagated.
        /// </summary>
        void SecondaryTabTitleChangedInteractionOnRequested(object sender, MvxValueEventArgs<System.ValueTuple<Enum, string>> e)
        {
            if (e.Value.Item2 != null)
            {
                try
                {
                    SetTopBarCollectionViewCellText(NSIndexPath.FromRowSection(Convert.ToInt32(e.Value.Item1), 0), e.Value.Item2);
                }
                catch (Exception ex)
                {
                    InformationManagementLogger.CreateInstance.Log(Microsoft.Extensions.Logging.LogLevel.Error, $"{this.GetType()} SetTopBarCollectionViewCellText error {ex.Message}");
                }
            }
        }

        /// <summary>
        /// Creates the navigation actions, the content container, the separator, the list selector
        /// and the table, and adds the last three to the container. These views must exist before
        /// constraints or bindings refer to them.
        /// </summary>
        void CreateMainContent()
        {
            _navigationBarActions = new NavigationBarActions();
            _mainContent = new UIView();
            _separatorView = new CiView();

            ListSegmentedControl = new CiListSelectorSegmentedControlView();
            ItemsTableView = new CiUITableView();

            _mainContent.AddSubviews(ListSegmentedControl, ItemsTableView, _separatorView);
        }

        protected override void SetupColors()
        {
            // Fixed image, tint and background for the empty-state view, which also reserves the
            // table's bottom margin.
            EmptyView.EmptyStateImage = "empty_state_150px";
            EmptyView.TintColor = Constants.Colors.CiPrimaryStyling;
            EmptyView.BackgroundColor = Constants.Colors.White;
            EmptyView.IncludeTableViewBottomMargin = true;

            BindTableViewStyling();
        }

        /// <summary>
        /// Lays out the content with constraints. Autoresizing translation is switched off first so
        /// that masks do not add conflicting constraints.
        /// </summary>
        void AddConstraintsForMainContentView()
        {
            _mainContent.TranslatesAutoresizingMaskIntoConstraints = false;
            ListSegmentedControl.TranslatesAutoresizingMaskIntoConstraints = false;
            ItemsTableView.TranslatesAutoresizingMaskIntoConstraints = false;
            _separatorView.TranslatesAutoresizingMaskIntoConstraints = false;


            // In left-to-right layouts the list selector is pinned at top offset 0 with zero
            // height. In right-to-left layouts it is 25 points tall at offset 2, and the table is
            // also pinned left and right. In both cases a 2-point separator sits below
            // TopBarListContainerView and the table sits below the separator.
            if (UIApplication.SharedApplication.UserInterfaceLayoutDirection != UIUserInterfaceLayoutDirection.RightToLeft)
            {
                _mainContent.AddConstraints(
                    ListSegmentedControl.AtTopOf(_mainContent).Plus(0),
                    ListSegmentedControl.AtLeftOf(_mainContent),
                    ListSegmentedControl.AtRightOf(_mainContent),
                    ListSegmentedControl.Height().EqualTo(0),

                    ItemsTableView.ContentMarginBottom(AppSizing.TableContentBottomMargin),
                    ItemsTableView.NoHeight(),

                    _separatorView.Height().EqualTo(2),
                    _separatorView.AtRightOf(_mainContent),
                    _separatorView.AtLeftOf(_mainContent),
                    _separatorView.Below(TopBarListContainerView),
                    ItemsTableView.Below(_separatorView)
                    );

            }
            else
            {
                _mainContent.AddConstraints(
                    ListSegmentedControl.AtTopOf(_mainContent).Plus(2),
                    ListSegmentedControl.AtLeftOf(_mainContent),
                    ListSegmentedControl.AtRightOf(_mainContent),
                    ListSegmentedControl.Height().EqualTo(25),

                    ItemsTableView.AtLeftOf(_mainContent),
                    ItemsTableView.AtRightOf(_mainContent),
                    ItemsTableView.Below(_separatorView),
                    ItemsTableView.ContentMarginBottom(AppSizing.TableContentBottomMargin),
                    ItemsTableView.NoHeight(),

                    _separatorView.Height().EqualTo(2),
                    _separatorView.AtRightOf(_mainContent),
                    _separatorView.AtLeftOf(_mainContent),
                    _separatorView.Below(TopBarListContainerView)
                    );
            }
        }

        /// <summary>
        /// Builds a fresh positions source on each call and takes swipe options from the
        /// stop-and-limit tab view model. Its keyed bindings are applied before the source is
        /// assigned to the table.
        /// </summary>
        void BindToPositionsAdapter()
        {
            ItemsTableView.PopulateSwipeOptions(() => TabItemList.StopAndLimitTabViewModel.SetupAdaptersWithTransactionByMarketSet);

            var source = new PositionsTableViewSource(ItemsTableView);
            source.UnbindForDataContextChanged();

            // Keyed with BindingsClearKey so the next BindToSelectedAdapter or ViewDidDisappear
            // removes these bindings.
            var viewModelBindingSet = this.CreateBindingSet<PortfolioViewController, PortfolioViewModel>(BindingsClearKey);

            viewModelBindingSet.Bind(source)
                               .For(v => v.ItemsSource)
                               .To(viewModel => viewModel.PositionsTotalsAdapterViewModel);

            viewModelBindingSet.Bind(ItemsTableView)
                               .For(v => v.EmptyView)
                               .To(viewModel => viewModel.EmptyStateAdapterViewModel);

            viewModelBindingSet.Bind(ItemsTableView)
                               .For(v => v.CloseAllEnabled)
                               .To(viewModel => viewModel.CloseAllEnabled);

            viewModelBindingSet.Bind(ItemsTableView)
                               .For(v => v.CloseAllSelectedCommand)
                               .To(viewModel => viewModel.CloseAllSelectedCommand);

            viewModelBindingSet.Bind(ItemsTableView)
                               .For(v => v.EditEnabled)
                               .To(viewModel => viewModel.EditEnabled);

            viewModelBindingSet.Bind(ItemsTableView)
                               .For(v => v.EditSelectedCommand)
                               .To(viewModel => viewModel.EditSelectedCommand);

            viewModelBindingSet.Bind(source).For(v => v.AutoSelectItemAfterReload).To(viewModel => viewModel.IsAutoSelectEnabled);

            viewModelBindingSet.Apply();

            PositionsTableViewSource = source;
        }

        /// <summary>
        /// Creates both order adapters and uses the stop adapter only when the selected tab item is
        /// a StopTabViewModel; otherwise it uses the limit adapter. Swipe options are populated
        /// with a provider that returns null.
        /// </summary>
        void BindToOrdersAdapter()
        {
            ItemsTableView.PopulateSwipeOptions(() => null);

            var viewModelBindingSet = this.CreateBindingSet<PortfolioViewController, PortfolioViewModel>(BindingsClearKey);

            StopOrderTableViewModelAdapter stopOrderTableViewModelAdapter = new StopOrderTableViewModelAdapter(ItemsTableView);
            LimitOrderTableViewModelAdapter limitOrderTableViewModelAdapter = new LimitOrderTableViewModelAdapter(ItemsTableView);

            bool isStop = TabItemList.SelectedTabItem is PortfolioTabViewModel.StopTabViewModel;

            var source = isStop ? (MvxTableViewSource)stopOrderTableViewModelAdapter : limitOrderTableViewModelAdapter;

            source.UnbindForDataContextChanged();

            // Paths are strings chosen by tab. The stop tab binds ItemsSource to
            // "StopOrdersTotalsAdapterViewModel", its empty view to
            // "StopEmptyStateAdapterViewModel", and its commands to "CloseAllStopsCommand" and
            // "StopEditCommand".
            viewModelBindingSet.Bind(source)
                               .For(v => v.ItemsSource)
                               .To(isStop ? "StopOrdersTotalsAdapterViewModel" : "LimitOrdersTotalsAdapterViewModel");

            viewModelBindingSet.Bind(ItemsTableView)
                               .For(v => v.EmptyView)
                               .To(isStop ? "StopEmptyStateAdapterViewModel" : "LimitEmptyStateAdapterViewModel");


            var closeAllCommand = isStop ? "CloseAllStopsCommand" : "CloseAllLimitsCommand";
            // The enabled flags bind to the command's CanExecute path; for example,
            // "CloseAllLimitsCommand.CanExecute" on the limit tab.
            viewModelBindingSet.Bind(ItemsTableView).For(v => v.CloseAllEnabled).To(closeAllCommand + "." + nameof(IMvxCommand.CanExecute));
            viewModelBindingSet.Bind(ItemsTableView).For(v => v.CloseAllSelectedCommand).To(closeAllCommand);

            var editCommand = isStop ? "StopEditCommand" : "LimitEditCommand";
            viewModelBindingSet.Bind(ItemsTableView).For(v => v.EditEnabled).To(editCommand + "." + nameof(IMvxCommand.CanExecute));
            viewModelBindingSet.Bind(ItemsTableView).For(v => v.EditSelectedCommand).To(editCommand);

            viewModelBindingSet.Apply();

            ItemsTableView.Source = source;
        }

        /// <summary>
        /// Clears the previous tab's keyed bindings first, so two adapters never update from the
        /// view model at once. It binds positions when the top-bar index equals OpenTab.Position
        /// and orders otherwise, which includes a null top-bar source.
        /// </summary>
        void BindToSelectedAdapter()
        {
            this.ClearBindings(BindingsClearKey);

            if (TopBarCollectionViewSource?.Index == OpenTab.Position)
            {
                BindToPositionsAdapter();
            }
            else
            {
                BindToOrdersAdapter();
            }
        }

        void TopBarCollectionViewSourceOnSelectedItemChanged(object sender, System.EventArgs e)
        {
            UpdateTopBarVisibility();
            // Centred fixed-width cells are enabled only when the top-bar content is narrower than
            // its container; for example, content 300 wide in a 375-wide container gives true.
            _topBarFixedWidthCollectionViewLayout.EnableCellWidthAndCenterLayout = TopBarCollectionView.ContentSize.Width < TopBarContainerView.Frame.Width;
            if (_oldSelectedIndex != TopBarSelectedIndex)
            {
                BindToSelectedAdapter();
            }
            _oldSelectedIndex = TopBarSelectedIndex;
        }

        /// <summary>
        /// The OCO spotlight counts only when its stored flag is true and the first view-model tab
        /// is selected. The popup spotlight is shown when its flag is true, unless the OCO
        /// spotlight counts and the stop-and-limits child spotlight has not been shown. For
        /// example, popup true, OCO counting and child not shown means nothing is shown. Before
        /// showing, the popup flag is stored as false.
        /// </summary>
        void ShowSpotlightIfNeeded()
        {
            var isPopupSpotlightVisible = TokenManager.GetObject<bool?>(TokenManager.Spotlights.IsPortfolioPopupSpotlightVisibleKey, false, true);
            var isOcoSpotlightVisible = TokenManager.GetObject<bool?>(TokenManager.Spotlights.IsOcoForBetsSpotlightVisibleKey, false, false) == true &&
                ViewModelTabItemIndex(0) == TabItemList.SelectedTabItemIndex;

            bool isPopupSpotlightInChildViewWasShown = FenvaRexApplication.Preferences.IsStopAndLimitsSpotLightVisible;

            if (isPopupSpotlightVisible == true && !(isOcoSpotlightVisible && !isPopupSpotlightInChildViewWasShown))
            {
                TokenManager.StoreObject(TokenManager.Spotlights.IsPortfolioPopupSpotlightVisibleKey, false, true);
                ListSegmentedControl.ShowSpotlight(SpotlightType.TradeToBet);
            }
        }

        /// <summary>
        /// Acts only when the view model uses busy corners. It clears the busy control's existing
        /// bindings first so repeated calls from appearance and refresh do not stack duplicates.
        /// </summary>
        void UpdateBusyLayerBinding()
        {
            if (ViewModel?.IsBusyWithCorners == true)
            {
                BusyControl.ClearBindings();
                var viewModelBindingSet = this.CreateBindingSet<PortfolioViewController, PortfolioViewModel>();
                viewModelBindingSet.Bind(BusyControl).For(s => s.BindThemed()).To(vm => vm.Theme);
                viewModelBindingSet.Bind(BusyControl).For(s => s.TopMargin).To(vm => vm.TopCornerMargin);
                viewModelBindingSet.Bind(BusyControl).For(s => s.BottomMargin).To(vm => vm.BottomCornerMargin);
                viewModelBindingSet.Apply();
            }
        }

        /// <summary>
        /// Copies the scroll-up-on-update setting into the scroll-to-top flag, then refreshes the
        /// busy layer bindings.
        /// </summary>
        void RefreshCollectionSubscriptionsInteractionOnRequested()
        {
            _scrollToTopWhenChangeIndex = _shouldScrollUpWhenUpdated;
            UpdateBusyLayerBinding();
        }

        /// <summary>
        /// Only a CollectionsWithStatus sender triggers re-subscription; the earlier refresh
        /// subscription is disposed so that a single one stays active.
        /// </summary>
        void CollectionChangedOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (sender is CollectionsWithStatus)
            {
                _refreshCollectionSubscriptionsInteraction?.Dispose();
                _refreshCollectionSubscriptionsInteraction = ViewModel.RefreshCollectionSubscriptionsInteraction
                    .WeakSubscribe<PortfolioViewController>(this, nameof(RefreshCollectionSubscriptionsInteractionOnRequested), RefreshCollectionSubscriptionsInteractionOnRequested);
            }
        }

        /// <summary>
        /// Reloads the table with or without animation and updates the top bar, list selector and
        /// busy or empty state. It then moves the top-bar selection to the open-positions tab if it
        /// is elsewhere.
        /// </summary>
        void RefreshListRequested(bool withAnimation)
        {
            ItemsTableView.RefreshList(withAnimation);
            UpdateTopBarVisibility();
            UpdateTopBarText();
            ShouldHideListSelectorView();
            SetIsBusyEmptyState();

            var source = TopBarCollectionViewSource;

            if (source?.Index != OpenTab.Position)
            {
                TopBarSelectedIndex = (nint)OpenTab.Position;
            }
        }
    }
}
