/*
 * Runs the trade ticket screen. It attaches either a trade or an order child controller to a
 * shared container, binds the knockout, quote and bottom-bar views to TradeTicketViewModel, and
 * sizes that container from the space around it. Callers set the write-only properties before the
 * view loads. ViewDidLoad reads them to build keyboard helpers and attach the selected child, and
 * BeforeBinding copies simulation and transaction-possibility state into the trade child.
 * Appearing adds keyboard observers and sets an appeared flag that gates the knockout inputs; on a
 * live environment with a spotlight, it also schedules a delayed spotlight call.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using FenvaRex.Mobile.Core.Binders;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Enums.Trade;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Messenger.Observers.Base;
using FenvaRex.Mobile.Core.Models;
using FenvaRex.Mobile.Core.Models.Common;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.iOS.Attributes.Presentation;
using FenvaRex.Mobile.iOS.Constants;
using FenvaRex.Mobile.iOS.Controls.Transactions;
using FenvaRex.Mobile.iOS.Factories;
using FenvaRex.Mobile.iOS.Services.Keyboard;
using FenvaRex.Mobile.iOS.Services.Keyboard.Controllers;
using FenvaRex.Mobile.iOS.Services.Keyboard.Controllers.Transaction;
using FenvaRex.Mobile.iOS.Services.Localization.Themification;
using FenvaRex.Mobile.iOS.Services.UI.Spotlight;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.UILibrary.TextInputs;
using FenvaRex.Mobile.iOS.ViewControllers.Charts;
using FenvaRex.Mobile.iOS.ViewControllers.Transactions.Orders;
using FenvaRex.Mobile.iOS.ViewControllers.Transactions.Trade;
using FenvaRex.Mobile.iOS.Views.Transactions;
using FenvaRex.Mobile.Libs.Constants;
using FenvaRex.Mobile.Libs.Constants.Navigation;
using FenvaRex.Mobile.Libs.Mappers.Factories.Notifications;
using FenvaRex.Mobile.Libs.Statistics.Localytics;
using FenvaRex.Mobile.Shared.Abstractions.Providers;
using FenvaRex.Mobile.Shared.Abstractions.Statistics;
using FenvaRex.Mobile.Shared.Infrastructure.Helpers;
using FenvaRex.Mobile.Shared.Resources;
using CoreFoundation;
using CoreGraphics;
using Foundation;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Presenters.Attributes;
using MvvmCross.ViewModels;
using UIKit;
using SOLRIRO.Common;
using FenvaRex.Mobile.Core.DataModel;

namespace FenvaRex.Mobile.iOS.ViewControllers.Transactions
{
    /// <summary>
    /// Register exposes the class to the Objective-C runtime under the name
    /// TradeTicketViewController, so the interface file can create it and connect the outlets
    /// declared at the bottom.
    /// </summary>
    [ExtendedChildPresentation(ViewModelType = typeof(ShellViewModel))]
    [Register("TradeTicketViewController")]
    public class TradeTicketViewController : MarketSimpleChartViewControllerBase<TradeTicketViewModel>
    {
        /// <summary>
        /// Passed as the offset argument to the content-offset keyboard controller built in
        /// ViewDidLoad; nothing else in this class reads it.
        /// </summary>
        const int AboveKeyboardOffset = 20;
        /// <summary>
        /// These write-only properties only store their value and redraw nothing, so they must be
        /// set before the point where each is read. _currentSegment picks the child in ViewDidLoad,
        /// and _hasSimulation feeds CreateControllers. The trade-order flag and the transaction
        /// possibility are pushed to the trade child in BeforeBinding.
        /// </summary>
        public bool AreViewModelsInitialized { set => _areViewModelsInitialized = value; }
        public TransactionGeneralType CurrentSegment { set => _currentSegment = value; }
        public bool HasSimulation { set => _hasSimulation = value; }
        /// <summary>
        /// Read by UpdateKnockoutSelectionVisibility, which runs on every layout pass and when the
        /// view appears, so a new value shows at the next of those.
        /// </summary>
        public bool IsKnockoutSelectionVisible { set => _isKnockoutSelectionVisible = value; }
        public bool IsTradeOrderSelectorHidden { set => _isTradeOrderSelectorHidden = value; }
        public TransactionPossibilityState TransactionPossibility { set => _transactionPossibility = value; }
        public NavigationBarActions NavigationBarActions { set => _navigationBarActions = value; }

        /// <summary>
        /// These overrides hand the base chart controller this screen's chart outlets, so
        /// HookChartButton is the same ChartFloatingButton that Bind wires to OpenChartCommand.
        /// </summary>
        protected override CiSimpleChartView ChartContainer => ChartView;
        protected override CiButton HookChartButton => ChartFloatingButton;
        protected override NSLayoutConstraint ChartContainerHiddenConstraint => ConstraintChartContainerHidden;
        protected override NSLayoutConstraint ChartContainerVisibleConstraint => ConstraintChartContainerVisible;
        
        /// <summary>
        /// Both children are built together by CreateControllers and must exist before ViewDidLoad,
        /// ViewDidLayoutSubviews and BeforeBinding run, since those dereference them without a null
        /// check; only one is attached at a time.
        /// </summary>
        TradeViewController _tradeViewController;
        OrderViewController _orderViewController;
        TransactionGeneralType _currentSegment;
        TransactionPossibilityState _transactionPossibility;
        bool _hasSimulation;
        
        /// <summary>
        /// Both keyboard helpers are created in ViewDidLoad, get their observers added in
        /// ViewWillAppear and have them removed in ViewWillDisappear.
        /// </summary>
        TransactionControllerKeyboardRevealSimulationController _simulationKeyboardHandler;
        KeyboardRevealViewByChangeContentOffsetController _keyboardRevealViewByController;
        bool _areViewModelsInitialized;
        /// <summary>
        /// Written through the Appeared property; it is true from ViewDidAppear until
        /// ViewDidDisappear, and while it is false the knockout inputs and the trade/order selector
        /// are kept hidden.
        /// </summary>
        bool _appeared;
        bool _isKnockoutSelectionVisible;
        bool _isTradeOrderSelectorHidden;
        NavigationBarActions _navigationBarActions;
        readonly IKeyboardStateChangedDetector _keyboardStateChangedDetector;

        const string MoreButtonClearBindingKey = "MoreButtonClear";

        /// <summary>
        /// On true it updates knockout visibility at once, so the inputs can show as soon as the
        /// screen is up. On false it only stores the flag, and the views keep their state until the
        /// next UpdateKnockoutSelectionVisibility call from ViewDidLayoutSubviews.
        /// </summary>
        private bool Appeared
        {
            set
            {
                _appeared = value;

                if (value == false)
                    return;

                UpdateKnockoutSelectionVisibility();
            }
        }

        /// <summary>
        /// Picks the control the buy/sell spotlight concerns: the trade/order selector when the
        /// simulation is visible, otherwise the knockout direction control. The casts give both
        /// branches of the conditional one type.
        /// </summary>
        CiView BuySellSpotlightView => ViewModel.IsSimulationVisible ? (CiView)TradeOrderSelector : (CiView)KnockoutDirectionView;

        #region View states and events

        /// <summary>
        /// Observers are added here and removed in ViewWillDisappear, so the keyboard helpers react
        /// only while the screen is showing, and each addition is matched by one removal.
        /// ViewDidLoad must have created the two helpers first.
        /// </summary>
        public override void ViewWillAppear(bool animated)
        {
            base.ViewWillAppear(animated);

            _simulationKeyboardHandler.AddObservers();
            _keyboardRevealViewByController.AddObservers();
            _keyboardStateChangedDetector.AddObservers();
        }

        public override void ViewWillDisappear(bool animated)
        {
            base.ViewWillDisappear(animated);

            _simulationKeyboardHandler.RemoveObservers();
            _keyboardRevealViewByController.RemoveObservers();
            _keyboardStateChangedDetector.RemoveObservers();
        }

        /// <summary>
        /// The child controllers must already exist when this runs, because ShowProperSegment uses
        /// both of them.
        /// </summary>
        public override void ViewDidLoad()
        {
            base.ViewDidLoad();

            // KnockoutDirection and Quantity input to 
            MarketDirectionSelectorToKnockoutLevelInputConstraint.Active = true;
            KOMarketSelectorToKnockoutLevelInputConstraint.Active = false;
            
            //TradeOrderSelector and Direction selector to Trade/order container constraint.
            MarketDirectionSelectorToTradeOrderSegmentedControlConstraint.Active = false;
            MarketDirectionSelectorToTradeOrderContainerConstraint.Active = true;

            //Disable the DMA Order Deletion(x) button on load until click on a row.
            DMAOrderDeleteConstraint.Constant = 0;

            // ViewModel.IsSimulationVisible is passed as a bool, so the simulation keyboard helper
            // gets the value it had when the view loaded.
            _simulationKeyboardHandler = new TransactionControllerKeyboardRevealSimulationController(ScrollView, ViewModel.IsSimulationVisible);
            _keyboardRevealViewByController = new KeyboardRevealViewByChangeContentOffsetController(ScrollView, ViewBottomBar, AboveKeyboardOffset);

            ShowProperSegment(_currentSegment);
        }

        /// <summary>
        /// Reading View loads the chosen child's view if needed, and that view is then asked to
        /// become first responder.
        /// </summary>
        private void ScrollCurrentViewToTop(bool isTradeVisible)
        {
            var view = isTradeVisible ? _tradeViewController.View : _orderViewController.View;
            view.BecomeFirstResponder();
        }

        /// <summary>
        /// Knockout visibility is applied before the base layout pass. The container height is then
        /// recomputed from the laid-out ViewAvailable and quote button bar sizes, and finally the
        /// trade child's stack view gets the bottom bar's width.
        /// </summary>
        public override void ViewDidLayoutSubviews()
        {
            UpdateKnockoutSelectionVisibility();
            base.ViewDidLayoutSubviews();
            CalculateAndSetTradeContainerHeight();
            _tradeViewController.UpdateStackViewWidth(ViewBottomBar.Bounds.Width);
        }

        public override void ViewDidAppear(bool animated)
        {
            base.ViewDidAppear(animated);
            
            Appeared = true;
            
            if (ViewModel.HasSpotlight
                && ViewModel.IsLiveEnvironment)
            {
                // DispatchTime takes a nanosecond delta, so the value is multiplied by 1000 *
                // 1000. 2400 gives 2,400,000,000 ns, a 2.4 s wait when the trade child hides the
                // simulation, and 1100 gives 1.1 s when it shows it. The check reads the trade
                // child's view model, not this screen's.
                var spotlightDelaySeconds = _tradeViewController.ViewModel.IsSimulationVisible == false ? 2400 : 1100;
                CoreFoundation.DispatchQueue.CurrentQueue.DispatchAfter(
                    new DispatchTime(DispatchTime.Now, spotlightDelaySeconds * 1000L * 1000),
                    ShowSpotlightIfNeeded);
            }
        }

        public override void ViewDidDisappear(bool animated)
        {
            base.ViewDidDisappear(animated);

            Appeared = false;
        }

        public override void DidMoveToParentViewController(UIViewController parent)
        {
            base.DidMoveToParentViewController(parent);
        }

        #endregion

        public void OnFlipFinished()
        {
        }

        #region Bind/Styling

        /// <summary>
        /// The trade child shows its simulation exactly when the trade/order selector is not
        /// hidden; for example, _isTradeOrderSelectorHidden true gives IsSimulationVisible false.
        /// _transactionPossibility is handed over as well, so both must be set before this runs.
        /// </summary>
        protected override void BeforeBinding()
        {
            _tradeViewController.ViewModel.IsSimulationVisible = _isTradeOrderSelectorHidden == false;
            _tradeViewController.SetTransactionPossibility(_transactionPossibility);
        }

        /// <summary>
        /// Gives each highlighted control its payload from SpotlightPayloadManager; HookChartButton
        /// resolves to ChartFloatingButton through the override above.
        /// </summary>
        protected override void SetSpotlightPayloads()
        {
            PlaceTradeButton.SpotlightPayload = SpotlightPayloadManager.TradeTicketPlaceTradeButtonSpotlightPayload;
            DirectionSegmentedControl.SpotlightPayload = SpotlightPayloadManager.TradeTicketDirectionSegmentedControlSpotlightPayload;
            HookChartButton.SpotlightPayload = SpotlightPayloadManager.TradeTicketHookChartButtonSpotlightPayload;
            TradeOrderSelector.SpotlightPayload = SpotlightPayloadManager.TradeTicketTradeOrderSelectorSpotlightPayload;
            QuoteInfoView.SpotlightPayload = SpotlightPayloadManager.TradeTicketQuoteInfoViewSpotlightPayload;
            AdjustAmountButton.SpotlightPayload = SpotlightPayloadManager.TradeTicketAdjustAmountButtonSpotlightPayload;
            KnockoutDirectionView.SpotlightPayload = SpotlightPayloadManager.TradeTicketKnockoutDirectionViewSpotlightPayload;
            KnockoutLevelView.SpotlightPayload = SpotlightPayloadManager.TradeTicketKnockoutLevelViewSpotlightPayload;
            MarketClosedButton.SpotlightPayload = SpotlightPayloadManager.TradeTicketMarketClosedButtonSpotlightPayload;
            MarketClosedButton.SpotlightPayload = SpotlightPayloadManager.TradeTicketMarketClosedButtonSpotlightPayload;
            SimulationBar.SpotlightPayload = SpotlightPayloadManager.TradeTicketSimulationBarSpotlightPayload;
        }

        /// <summary>
        /// Bindings and data mapping goes here.
        /// </summary>
        protected override void Bind(MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, TradeTicketViewModel> set)
        {
            ChartFloatingButton.BindCommand(set, vm => vm.OpenChartCommand);

            #region KO
            // TwoWay lets the segment the user picks write back to KnockoutDirectionType as well
            // as follow it; the knockout level binding below sets no mode of its own.
            set.Bind(KnockoutDirectionView)
               .For(view => view.SelectedIndex)
               .To(vm => vm.KnockoutDirectionType)
               .TwoWay()
               .WithUpdateDelay();

            set.Bind(KnockoutLevelView)
               .For(view => view.DecimalValue)
               .To(vm => vm.KnockoutLevel);
            #endregion
            #region Quote infos

           set.Bind(AcceptQuoteButton)
               .To(vm => vm.AcceptCommand);

            // The quote cancel button and the quote request cancel button both run the same
            // CancelCommand.
            set.Bind(CancelQuoteButton)
               .To(vm => vm.CancelCommand);

            set.Bind(CancelQuoteRequestButton)
                .To(vm => vm.CancelCommand);

            // QuoteInfoView is bound twice, on different properties: VisibilityConverter turns
            // QuoteVisibility into its visibility, and QuoteStatusBannerConverter maps QuoteStatus
            // to its banner level.
            set.Bind(QuoteInfoView)
               .For(view => view.Visibility)
               .To(vm => vm.QuoteVisibility)
               .WithConversion<VisibilityConverter>();

            set.Bind(QuoteInfoView)
               .For(view => view.BannerLevel)
               .To(vm => vm.QuoteStatus)
               .WithConversion<QuoteStatusBannerConverter>();

            BindQuotesViews(set);

            // The converter parameters pair each visibility output with a number for the bool
            // Hidden property. OnQuoteAcceptedActions uses the same pairing, while
            // QuoteBottomBarButtons uses the reverse, so its Hidden follows its flag the opposite
            // way.
            set.Bind(QuoteUIBlockerView)
               .For(v => v.Hidden)
               .To(vm => vm.IsBlockUIViewVisible)
               .WithConversion<VisibilityConverter>((nameof(VisibilityConverter.Output.visibleOrGone), 1), (nameof(VisibilityConverter.Output.hiddenOrGone), 0));

            #endregion

            #region Bottom bar

            set.Bind(TryAgainButton)
               .To(vm => vm.TryAgainCommand);

            #endregion
        }

        /// <summary>
        /// Should contain stylings.
        /// </summary>
        protected override void StyleViews(MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, TradeTicketViewModel> set)
        {
        }

        #endregion

        #region private helper methods

        /// <summary>
        /// Decides from _currentSegment: Trade attaches the trade child, and any other value
        /// attaches the order child. The chosen child is made first responder and attached via
        /// Display. The other child is detached from the view hierarchy and from this parent, and
        /// DidMoveToParentViewController(null) is sent to it last.
        /// </summary>
        private void ShowProperSegment(TransactionGeneralType value)
        {
            var isTradeSelected = _currentSegment == TransactionGeneralType.Trade;

            ScrollCurrentViewToTop(isTradeSelected);

            Display(isTradeSelected ? _tradeViewController : _orderViewController);

            var unusedView = isTradeSelected ? (UIViewController)_orderViewController : _tradeViewController;
            unusedView.View.RemoveFromSuperview();
            unusedView.RemoveFromParentViewController();
            unusedView.DidMoveToParentViewController(null);
        }

        /// <summary>
        /// Both children share one TransactionViewCreationManager. Its view-model factory is
        /// configured from _hasSimulation and from whether the selected form is KnockoutCfd, so
        /// both must be set before this runs. Only the trade child also gets ChartService.
        /// </summary>
        private void CreateControllers()
        {
            var viewCreationManager = new TransactionViewCreationManager(new TransactionUiStrategyFactory(),
                                                                        new TransactionViewModelFactory(ViewModel.LoadChartKind,
                                                                                                        isSimulationVisible: _hasSimulation,
                                                                                                        isKnockoutSelectionVisible: CurrentSelectedForm == TransactionForm.KnockoutCfd),
                                                                        new TransactionUiStrategyProvider(),
                                                                        new DefaultsService(),
                                                                        AppSettings,
                                                                        ClientAccountSettings,
                                                                        PriceSettings,
                                                                        TransactionMasterService,
                                                                        StringResourceProvider,
                                                                        ServiceLocator.Instance.Resolve<IThemeManager>(),
                                                                        CiColour.AsIs);
            _tradeViewController = new TradeViewController(viewCreationManager, ChartService);
            _orderViewController = new OrderViewController(viewCreationManager);
        }

        /// <summary>
        /// Event handler that reports two analytics events in order, OrderOpenClick then
        /// PlaceTransactionPressed; it places nothing itself.
        /// </summary>
        private void ExecutePlaceTransaction(object sender, EventArgs e)
        {
            LocalyticsProvider.ReportEvent(LocalyticsEvents.OrderOpenClick);
            LocalyticsProvider.ReportEvent(LocalyticsEvents.PlaceTransactionPressed);
        }

        /// <summary>
        /// Called from Bind, so these bindings are added to the same set as the rest.
        /// </summary>
        private void BindQuotesViews(MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, TradeTicketViewModel> set)
        {
            set.Bind(OnQuoteAcceptedActions)
               .For(v => v.Hidden)
               .To(vm => vm.IsOnQuoteAcceptedActionsVisible)
               .WithConversion<VisibilityConverter>((nameof(VisibilityConverter.Output.visibleOrGone), 1), (nameof(VisibilityConverter.Output.hiddenOrGone), 0));

            set.Bind(QuoteBottomBarButtons)
               .For(v => v.Hidden)
               .To(vm => vm.AreQuoteButtonsVisible)
               .WithConversion<VisibilityConverter>((nameof(VisibilityConverter.Output.hiddenOrGone), 1), (nameof(VisibilityConverter.Output.visibleOrGone), 0));
        }

        /// <summary>
        /// Both knockout inputs show only when the view has appeared and knockout selection is
        /// enabled. For example, _appeared true with _isKnockoutSelectionVisible false hides both,
        /// and _appeared false hides both whatever the other flag is.
        /// </summary>
        private void UpdateKnockoutSelectionVisibility()
        {
            KnockoutDirectionView.Hidden = !_appeared || !_isKnockoutSelectionVisible;
            KnockoutLevelView.Hidden = !_appeared || !_isKnockoutSelectionVisible;
        }

        /// <summary>
        /// The selector follows the same appeared rule as the knockout inputs. The four constraints
        /// form two pairs set to opposite states. With the selector hidden, the knockout-selector
        /// and trade/order container constraints are active; with it shown, the
        /// direction-to-knockout-level and segmented-control constraints are.
        /// </summary>
        private void UpdateTradeOrderTabsVisibility()
        {
            TradeOrderSelector.Hidden = !_appeared || _isTradeOrderSelectorHidden;
            MarketDirectionSelectorToKnockoutLevelInputConstraint.Active = !_isTradeOrderSelectorHidden;
            KOMarketSelectorToKnockoutLevelInputConstraint.Active = _isTradeOrderSelectorHidden;
            MarketDirectionSelectorToTradeOrderContainerConstraint.Active = _isTradeOrderSelectorHidden;
            MarketDirectionSelectorToTradeOrderSegmentedControlConstraint.Active = !_isTradeOrderSelectorHidden;
        }

        /// <summary>
        /// Adds the child as a child controller, puts its view at the back of
        /// ViewControllersContainer so the container's existing subviews stay above it, then pins
        /// it to the container.
        /// </summary>
        private void Display(UIViewController viewController)
        {
            AddChildViewController(viewController);
            ViewControllersContainer.AddSubview(viewController.View);
            ViewControllersContainer.SendSubviewToBack(viewController.View);
            AttachConstraintsToChildControllerView(viewController);
        }

        /// <summary>
        /// Equal centres and equal width and height, each with multiplier 1 and constant 0, make
        /// the child's view exactly overlap the container at any container size.
        /// </summary>
        private void AttachConstraintsToChildControllerView(UIViewController viewController)
        {
            AddConstraints(new[] {
                NSLayoutConstraint.Create(viewController.View, NSLayoutAttribute.CenterY, NSLayoutRelation.Equal, ViewControllersContainer, NSLayoutAttribute.CenterY, 1, 0),
                NSLayoutConstraint.Create(viewController.View, NSLayoutAttribute.CenterX, NSLayoutRelation.Equal, ViewControllersContainer, NSLayoutAttribute.CenterX, 1, 0),
                NSLayoutConstraint.Create(viewController.View, NSLayoutAttribute.Width, NSLayoutRelation.Equal, ViewControllersContainer, NSLayoutAttribute.Width, 1, 0),
                NSLayoutConstraint.Create(viewController.View, NSLayoutAttribute.Height, NSLayoutRelation.Equal, ViewControllersContainer, NSLayoutAttribute.Height, 1, 0),
            });
        }

        private void ShowSpotlightIfNeeded()
        {
            BuySellSpotlightManager.ShowSpotlightIfNeeded();
        }

        /// <summary>
        /// Both keyboard handlers act only when the screen has a spotlight and the simulation is
        /// visible: hiding the keyboard calls StopRecevingBroadcast, and showing it calls
        /// ShowSpotlightIfNeeded.
        /// </summary>
        private void KeyboardStateChangedDetectorOnKeyboardHidden(object sender, KeyboardToggleEventArgs e)
        {
            if (ViewModel.HasSpotlight && ViewModel.IsSimulationVisible)
                StopRecevingBroadcast();
        }

        private void KeyboardStateChangedDetectorOnKeyboardShown(object sender, KeyboardToggleEventArgs e)
        {
            if (ViewModel.HasSpotlight && ViewModel.IsSimulationVisible)
                ShowSpotlightIfNeeded();
        }

        /// <summary>
        /// Returns early if either outlet is null, for example after ReleaseDesignerOutlets. A
        /// Blocked transaction possibility uses TradeContainerNewHeight. Otherwise the height is
        /// the space in ViewAvailable, counted as 0 while UIBlockerView is shown, minus the quote
        /// button bar and, with the simulation visible, the simulation bar. That result is raised
        /// to at least TradeContainerMinimumHeight, and then TradeContainerExtraHeight is added.
        /// </summary>
        private void CalculateAndSetTradeContainerHeight()
        {
            if (ViewAvailable == null || UIBlockerView == null)
                return;

            // Example: ViewAvailable 500 high, a button bar of 60 and no simulation give 440,
            // which is kept if it is above the minimum before the extra height is added. With
            // UIBlockerView shown it is 0 - 60 = -60, so the minimum is used.
            nfloat viewAvailableHeight = (UIBlockerView.Hidden) ? ViewAvailable.Bounds.Height : 0;
            nfloat bottomBarButtonsHeight = QuoteBottomBarButtons.Bounds.Height;
            nfloat containerHeight = TradeOrderContainerHeightConstraint.Constant;
            TradeOrderContainerHeightConstraint.Constant = (_transactionPossibility == TransactionPossibilityState.Blocked)
                ? TradeTicketConstants.TradeContainerNewHeight
                : Math.Max(ViewModel.IsSimulationVisible
                    ? viewAvailableHeight - bottomBarButtonsHeight - CalculateSimulationBarHeight()
                    : viewAvailableHeight - bottomBarButtonsHeight, TradeTicketConstants.TradeContainerMinimumHeight) + TradeTicketConstants.TradeContainerExtraHeight;

            // The old constant is compared so ViewAvailable is laid out again only when the height
            // actually changed; an unchanged height causes no extra layout.
            if (containerHeight != TradeOrderContainerHeightConstraint.Constant)
            {
                ViewAvailable.LayoutIfNeeded();
            }
        }

        /// <summary>
        /// Uses its own binding set, applied at once and separate from the set passed to Bind, to
        /// bind the navigation bar's MoreButtonClear target to ResetDefaultsCommand.
        /// </summary>
        private void CreateMoreButtonBinding()
        {
            var moreClearSet = this.CreateBindingSet<TradeTicketViewController, TradeTicketViewModel>();
            moreClearSet.Bind(_navigationBarActions).For(MoreButtonClearBindingKey).To(vm => vm.ResetDefaultsCommand);
            moreClearSet.Apply();
        }
        #endregion

        #region Outlets

        /// <summary>
        /// Outlets are connected from the interface file when the view loads and are null before
        /// that; ReleaseDesignerOutlets disposes and clears each of them.
        /// </summary>
        [Outlet]
        CiButton AcceptQuoteButton { get; set; }

        [Outlet]
        CiButton AddFundsButton { get; set; }

        [Outlet]
        CiButton AdjustAmountButton { get; set; }

        [Outlet]
        CiButton CancelButton { get; set; }

        [Outlet]
        CiButton CancelQuoteButton { get; set; }

        [Outlet]
        CiButton CancelQuoteRequestButton { get; set; }

        [Outlet]
        CiButton ChartFloatingButton { get; set; }

        [Outlet]
        NSLayoutConstraint ConstraintChartContainerHidden { get; set; }

        [Outlet]
        NSLayoutConstraint ConstraintChartContainerVisible { get; set; }

        [Outlet]
        NSLayoutConstraint ConstraintSimulationViewToButtonsViewSpace { get; set; }

        [Outlet]
        NSLayoutConstraint ConstraintViewSimulationHeight { get; set; }

        [Outlet]
        CiMarketDirectionSegmentedControlView DirectionSegmentedControl { get; set; }

        [Outlet]
        NSLayoutConstraint DMAOrderDeleteConstraint { get; set; }

        [Outlet]
        CiBanner ErrorView { get; set; }

        [Outlet]
        CiMarketDirectionSegmentedControlView KnockoutDirectionView { get; set; }

        [Outlet]
        CiDecimalTextInput KnockoutLevelView { get; set; }

        /// <summary>
        /// This constraint and the three MarketDirectionSelector constraints below are switched in
        /// ViewDidLoad and in UpdateTradeOrderTabsVisibility.
        /// </summary>
        [Outlet]
        NSLayoutConstraint KOMarketSelectorToKnockoutLevelInputConstraint { get; set; }

        [Outlet]
        CiButton MarketClosedButton { get; set; }

        [Outlet]
        NSLayoutConstraint MarketDirectionSelectorToKnockoutLevelInputConstraint { get; set; }

        [Outlet]
        NSLayoutConstraint MarketDirectionSelectorToTradeOrderContainerConstraint { get; set; }

        [Outlet]
        NSLayoutConstraint MarketDirectionSelectorToTradeOrderSegmentedControlConstraint { get; set; }

        [Outlet]
        UIView OnQuoteAcceptedActions { get; set; }

        [Outlet]
        CiButton PlaceTradeButton { get; set; }

        [Outlet]
        UIView QuoteBottomBarButtons { get; set; }

        [Outlet]
        CiBanner QuoteInfoView { get; set; }

        [Outlet]
        UIView QuoteUIBlockerView { get; set; }

        [Outlet]
        UIScrollView ScrollView { get; set; }

        [Outlet]
        SimulationBar SimulationBar { get; set; }

        /// <summary>
        /// Its constant is rewritten by CalculateAndSetTradeContainerHeight after each layout pass.
        /// </summary>
        [Outlet]
        NSLayoutConstraint TradeOrderContainerHeightConstraint { get; set; }

        [Outlet]
        CiSegmentedControlView TradeOrderSelector { get; set; }

        [Outlet]
        CiButton TryAgainButton { get; set; }

        /// <summary>
        /// Its Hidden state decides whether ViewAvailable's height counts toward the trade/order
        /// container height.
        /// </summary>
        [Outlet]
        UIView UIBlockerView { get; set; }

        [Outlet]
        UIView ViewAddAdjustButtons { get; set; }

        [Outlet]
        UIView ViewAvailable { get; set; }

        [Outlet]
        UIView ViewBottomBar { get; set; }

        [Outlet]
        UIView ViewBottomBarButtons { get; set; }

        [Outlet]
        UIView ViewBottomBarContainer { get; set; }

        [Outlet]
        UIView ViewCancelTryAgainButtons { get; set; }

        [Outlet]
        CiSimpleChartView ChartView { get; set; }

        [Outlet]
        UIView ViewControllersContainer { get; set; }

        [Outlet]
        UIView ViewSegmentedControl { get; set; }

        /// <summary>
        /// Each outlet declared above is disposed and set to null. The null checks make a second
        /// call do nothing, and code that reads an outlet afterwards sees null;
        /// CalculateAndSetTradeContainerHeight checks two of them for that.
        /// </summary>
        void ReleaseDesignerOutlets()
        {
            if (AcceptQuoteButton != null) { AcceptQuoteButton.Dispose(); AcceptQuoteButton = null; }
            if (AddFundsButton != null) { AddFundsButton.Dispose(); AddFundsButton = null; }
            if (AdjustAmountButton != null) { AdjustAmountButton.Dispose(); AdjustAmountButton = null; }
            if (CancelButton != null) { CancelButton.Dispose(); CancelButton = null; }
            if (CancelQuoteButton != null) { CancelQuoteButton.Dispose(); CancelQuoteButton = null; }
            if (CancelQuoteRequestButton != null) { CancelQuoteRequestButton.Dispose(); CancelQuoteRequestButton = null; }
            if (ChartFloatingButton != null) { ChartFloatingButton.Dispose(); ChartFloatingButton = null; }
            if (ConstraintChartContainerHidden != null) { ConstraintChartContainerHidden.Dispose(); ConstraintChartContainerHidden = null; }
            if (ConstraintChartContainerVisible != null) { ConstraintChartContainerVisible.Dispose(); ConstraintChartContainerVisible = null; }
            if (ConstraintSimulationViewToButtonsViewSpace != null) { ConstraintSimulationViewToButtonsViewSpace.Dispose(); ConstraintSimulationViewToButtonsViewSpace = null; }
            if (ConstraintViewSimulationHeight != null) { ConstraintViewSimulationHeight.Dispose(); ConstraintViewSimulationHeight = null; }
            if (DirectionSegmentedControl != null) { DirectionSegmentedControl.Dispose(); DirectionSegmentedControl = null; }
            if (DMAOrderDeleteConstraint != null) { DMAOrderDeleteConstraint.Dispose(); DMAOrderDeleteConstraint = null; }
            if (ErrorView != null) { ErrorView.Dispose(); ErrorView = null; }
            if (KnockoutDirectionView != null) { KnockoutDirectionView.Dispose(); KnockoutDirectionView = null; }
            if (KnockoutLevelView != null) { KnockoutLevelView.Dispose(); KnockoutLevelView = null; }
            if (KOMarketSelectorToKnockoutLevelInputConstraint != null) { KOMarketSelectorToKnockoutLevelInputConstraint.Dispose(); KOMarketSelectorToKnockoutLevelInputConstraint = null; }
            if (MarketClosedButton != null) { MarketClosedButton.Dispose(); MarketClosedButton = null; }
            if (MarketDirectionSelectorToKnockoutLevelInputConstraint != null) { MarketDirectionSelectorToKnockoutLevelInputConstraint.Dispose(); MarketDirectionSelectorToKnockoutLevelInputConstraint = null; }
            if (MarketDirectionSelectorToTradeOrderContainerConstraint != null) { MarketDirectionSelectorToTradeOrderContainerConstraint.Dispose(); MarketDirectionSelectorToTradeOrderContainerConstraint = null; }
            if (MarketDirectionSelectorToTradeOrderSegmentedControlConstraint != null) { MarketDirectionSelectorToTradeOrderSegmentedControlConstraint.Dispose(); MarketDirectionSelectorToTradeOrderSegmentedControlConstraint = null; }
            if (OnQuoteAcceptedActions != null) { OnQuoteAcceptedActions.Dispose(); OnQuoteAcceptedActions = null; }
            if (PlaceTradeButton != null) { PlaceTradeButton.Dispose(); PlaceTradeButton = null; }
            if (QuoteBottomBarButtons != null) { QuoteBottomBarButtons.Dispose(); QuoteBottomBarButtons = null; }
            if (QuoteInfoView != null) { QuoteInfoView.Dispose(); QuoteInfoView = null; }
            if (QuoteUIBlockerView != null) { QuoteUIBlockerView.Dispose(); QuoteUIBlockerView = null; }
            if (ScrollView != null) { ScrollView.Dispose(); ScrollView = null; }
            if (SimulationBar != null) { SimulationBar.Dispose(); SimulationBar = null; }
            if (TradeOrderContainerHeightConstraint != null) { TradeOrderContainerHeightConstraint.Dispose(); TradeOrderContainerHeightConstraint = null; }
            if (TradeOrderSelector != null) { TradeOrderSelector.Dispose(); TradeOrderSelector = null; }
            if (TryAgainButton != null) { TryAgainButton.Dispose(); TryAgainButton = null; }
            if (UIBlockerView != null) { UIBlockerView.Dispose(); UIBlockerView = null; }
            if (ViewAddAdjustButtons != null) { ViewAddAdjustButtons.Dispose(); ViewAddAdjustButtons = null; }
            if (ViewAvailable != null) { ViewAvailable.Dispose(); ViewAvailable = null; }
            if (ViewBottomBar != null) { ViewBottomBar.Dispose(); ViewBottomBar = null; }
            if (ViewBottomBarButtons != null) { ViewBottomBarButtons.Dispose(); ViewBottomBarButtons = null; }
            if (ViewBottomBarContainer != null) { ViewBottomBarContainer.Dispose(); ViewBottomBarContainer = null; }
            if (ViewCancelTryAgainButtons != null) { ViewCancelTryAgainButtons.Dispose(); ViewCancelTryAgainButtons = null; }
            if (ChartView != null) { ChartView.Dispose(); ChartView = null; }
            if (ViewControllersContainer != null) { ViewControllersContainer.Dispose(); ViewControllersContainer = null; }
            if (ViewSegmentedControl != null) { ViewSegmentedControl.Dispose(); ViewSegmentedControl = null; }
        }

        #endregion
    }
}
