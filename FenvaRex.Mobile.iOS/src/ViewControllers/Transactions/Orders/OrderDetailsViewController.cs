/*
 * Shows an existing order with its market, a simple chart, a buy or sell selector, a table of
 * order options, and delete and update buttons in a bottom bar. Bind wires most of this to the
 * view model, decides from the view height whether the chart is wired at all, replaces the table's
 * bottom constraint with one built in code, and installs the options data source. While the
 * keyboard is up, the bottom bar is stretched over the screen above a dimming view, and the values
 * changed are recorded so they can be put back.
 */
using System;
using System.Collections.Immutable;
using System.Linq;
using FenvaRex.Mobile.Core.Messages;
using FenvaRex.Mobile.Core.Messenger;
using FenvaRex.Mobile.Core.Models.Market;
using FenvaRex.Mobile.Core.Models.Orders;
using FenvaRex.Mobile.Core.Presentation.Orders;
using FenvaRex.Mobile.Core.ServiceClients.Client;
using FenvaRex.Mobile.Core.ServiceClients.TradingAccount;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.Orders;
using FenvaRex.Mobile.Domain.Adapter.Models.Orders;
using FenvaRex.Mobile.Domain.Adapter.Models.V3.Trading;
using FenvaRex.Mobile.iOS.Annotations;
using FenvaRex.Mobile.iOS.Application.UI.ViewModels.Orders;
using FenvaRex.Mobile.iOS.Application.UI.ViewModels.Orders.Accordion;
using FenvaRex.Mobile.iOS.Application.UI.ViewModels.Orders.AccordionAndFlow;
using FenvaRex.Mobile.iOS.Attributes.Presentation;
using FenvaRex.Mobile.iOS.Bindings;
using FenvaRex.Mobile.iOS.Controls.Orders;
using FenvaRex.Mobile.iOS.DataSources.Orders;
using FenvaRex.Mobile.iOS.Extensions;
using FenvaRex.Mobile.iOS.Resources;
using FenvaRex.Mobile.iOS.Services.Keyboard;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.UILibrary.Selector;
using FenvaRex.Mobile.iOS.ViewControllers.Base;
using FenvaRex.Mobile.iOS.ViewControllers.Charts;
using FenvaRex.Mobile.iOS.ViewControllers.Orders.Flow;
using FenvaRex.Mobile.iOS.ViewControllers.Orders.Orders;
using FenvaRex.Mobile.Shared.Infrastructure.Extensions;
using FenvaRex.Mobile.UITests.Backdoors.Requests;
using FenvaRex.Mobile.UITests.Backdoors.Requests.TradingV2;
using Foundation;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Ios.Binding.Views;
using UIKit;
using NLog;

namespace FenvaRex.Mobile.iOS.ViewControllers.Transactions.Orders
{
    // nothing public should be exposed on ViewModel type which is set with attribute, because this type is not specialized to be used apart from this attribute and exposed members will be hidden
    [ExtendedChildPresentation(ViewModelType = typeof (ShellViewModel))]
    [Register("OrderDetailsViewController")]
    public class OrderDetailsViewController : MarketSimpleChartViewControllerBase<OrderDetailsViewModel>, IScrollableViewController
    {
        private const double FlipAnimationDuration = 0.3f;
        
        private IKeyboardStateChangedDetector _keyboardStateChangedDetector;
        private bool _isAdvancedTicket;
        /// <summary>
        /// True while the keyboard layout is applied; the three fields after it hold the values it
        /// overrode and mean something only while this flag is set.
        /// </summary>
        private bool _keyboardLayoutApplied;
        private bool _tableViewBottomConstraintWasActive;
        private bool _deleteUpdateButtonsWereHidden;
        private nfloat _chartContainerVisibleConstant;
        
        [Outlet] private CiButton ChartFloatingButton { get; set; }

        [Outlet] private CiSimpleChartView ChartView { get; set; }

        [Outlet] private NSLayoutConstraint ConstraintChartContainerHidden { get; set; }

        [Outlet] private NSLayoutConstraint ConstraintChartContainerVisible { get; set; }

        [Outlet] private CiButton DeleteDMAOrderButton { get; set; }

        [Outlet] private CiButton DeleteOrderButton { get; set; }

        [Outlet] private CiMarketDirectionSegmentedControlView DirectionSegmentedControl { get; set; }

        [Outlet] private CiBanner ErrorView { get; set; }

        [Outlet] private CiButton MarketClosedButton { get; set; }

        [Outlet] private UITableView OrderOptionsTableView { get; set; }

        [Outlet] private NSLayoutConstraint TableViewBottomConstraint { get; set; }

        [Outlet] private CiButton UpdateOrderButton { get; set; }

        [Outlet] private UIView ViewBottomBar { get; set; }

        [Outlet] private UIView ViewBottomBarButtons { get; set; }

        [Outlet] private UIView ViewBottomBarContainer { get; set; }

        [Outlet] private UIView ViewDeleteDMAOrder { get; set; }

        [Outlet] private UIView ViewOrderDeleteUpdateButtons { get; set; }
        
        /// <summary>
        /// Write-only. It touches outlets, so it can be set only after the view has loaded. An
        /// advanced ticket relabels the delete button as Modify; the update button's title is
        /// always ModifyOrder.
        /// </summary>
        public bool IsAdvancedTicket
        {
            set
            {
                _isAdvancedTicket = value;
                DeleteOrderButton.DynamicTitle = _isAdvancedTicket ? OrderResources.Modify : OrderResources.Delete;
                UpdateOrderButton.DynamicTitle = OrderResources.ModifyOrder;
            }
        }

        private void ReleaseDesignerOutlets()
        {
        }
        
        /// <inheritdoc />
        protected override CiSimpleChartView ChartContainer => ChartView;

        /// <inheritdoc />
        protected override CiButton HookChartButton => ChartFloatingButton;

        /// <inheritdoc />
        protected override NSLayoutConstraint ChartContainerHiddenConstraint => ConstraintChartContainerHidden;

        /// <inheritdoc />
        protected override NSLayoutConstraint ChartContainerVisibleConstraint => ConstraintChartContainerVisible;

        /// <inheritdoc />
        public override void ViewDidLoad()
        {
            base.ViewDidLoad();
            
            // An empty array clears any right-hand bar buttons.
            this.NavigationItem.RightBarButtonItems = new UIBarButtonItem[0];
            
            // Made accessible up front; Bind later ties this to CanUpdateDelete.
            UpdateOrderButton.IsAccessibilityElement = true;
            DeleteOrderButton.IsAccessibilityElement = true;

            // Toggles the chart from its current ChartOpen state; Bind assigns an identical
            // command again when the chart is wired.
            HookChartButton.TapCommand = new GenericCommand(() =>
            {
                ChartContainerVisibility(!ChartOpen);
            });

            // Keyboard show and hide events drive the bottom-bar layout below; the frame-change
            // handler does nothing.
            _keyboardStateChangedDetector = new KeyboardStateChangedDetector();
            _keyboardStateChangedDetector.KeyboardShown += KeyboardStateChangedDetectorOnKeyboardShown;
            _keyboardStateChangedDetector.KeyboardFrameChanged += KeyboardStateChangedFrame;
            _keyboardStateChangedDetector.KeyboardHidden += KeyboardStateChangedDetectorOnKeyboardHidden;
        }

        public override void ViewWillAppear(bool animated)
        {
            base.ViewWillAppear(animated);

             AppStyle.ApplyLightContent(NavigationController);
        }

        /// <inheritdoc />
        public override void ViewWillDisappear(bool animated)
        {
            // Runs before base, so the request is ended and the view model leaves the foreground
            // while the view is still on screen.
            ViewModel.EventAggregator.Publish(new RequestEnded(ViewModel.RequestId));
            ViewModel.IsForeground = false;

            base.ViewWillDisappear(animated);
        }

        /// <inheritdoc />
        public void ScrollToTop()
        {
            // Section 0, row 0, animated; the table needs at least one row there, since UIKit
            // raises an exception for an index path beyond its rows.
            var indexPath = NSIndexPath.FromItemSection(0, 0);

            OrderOptionsTableView.ScrollToRow(indexPath, UITableViewScrollPosition.Top, true);
        }


        /// <inheritdoc />
        protected override void BeforeBinding()
        {
            base.BeforeBinding();
        }

        /// <inheritdoc />
        protected override void Bind([NotNull] MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, OrderDetailsViewModel> set)
        {
            base.Bind(set);

            // Stays null when there is no DirectionCache; market details are then not initialised
            // and are hidden by the assignment after the chart block.
            GenericCommand directionToggle = null;

            if (ViewModel.DirectionCache != null)
            {
                var directionIsBuying = ViewModel.DirectionCache.IsBuying;
                // directionIsBuying captures the direction at bind time, while the toggle flips
                // the segmented control itself.
                directionToggle = new GenericCommand(() =>
                    DirectionSegmentedControl.DirectionIsBuy = !DirectionSegmentedControl.DirectionIsBuy);
                _marketDetailsV2.InitilizeMarketDetails(ViewModel.Market.Data, directionIsBuying, directionToggle);

                _marketDetailsV2.Root.Hidden = ViewModel.IsAdvancedTicket;
            }
            
            // this means there is enough space to show graph, otherwise graph is discarded (iPhone 5S)
                if (View.Frame.Height > 570)
            {
                // The visible and hidden container constraints both follow IsSimpleChartVisible,
                // and the chart view is hidden through the inverted value.
                set.Bind(ConstraintChartContainerVisible).For(v => v.Active).To(vm => vm.DataBinding.IsSimpleChartVisible);
                set.Bind(ConstraintChartContainerHidden).For(v => v.Active).VariationBetween(vm => vm.DataBinding.IsSimpleChartVisible, false);

                set.Bind(ChartView).For(v => v.ViewModel).To(vm => vm.DataBinding.ChartBindingContext);
                set.Bind(ChartView).For(v => v.Hidden).To(vm => vm.DataBinding.IsSimpleChartVisible).WithConversion(new InvertedBoolConverter());
                set.Bind(ChartView.ConstraintChartIndicatorBottomHidden).For(v => v.Active).To(vm => vm.DataBinding.IsHookToggleVisible);
                set.Bind(ChartView.ConstraintChartIndicatorBottomVisible).For(v => v.Active).To(vm => vm.DataBinding.IsHookToggleHidden);

                set.Bind(ChartView.LabelChannel).For(v => v.Text).To(vm => vm.DataBinding.ChartLabelChannel);
                set.Bind(ChartView.LabelChanged).For(v => v.Text).To(vm => vm.DataBinding.ChartLabelChanged);
                set.Bind(ChartView.LabelSpread).For(v => v.Text).To(vm => vm.DataBinding.ChartLabelSpread);

                set.Bind(HookChartButton).For(v => v.Hidden).To(vm => vm.DataBinding.ChartFloatingButtonHidden);

                HookChartButton.TapCommand = new GenericCommand(() =>
                {
                    ChartContainerVisibility(!ChartOpen);
                });
                // Subscribed on each Bind call; ChartBindingContext is read when the touch
                // happens, not when subscribed.
                ChartView.GraphTouchStarted += (sender, args) => SimpleChartTouchStarted(ViewModel.DataBinding.ChartBindingContext);
            }
            else
            {
                // Otherwise the chart and its button are hidden, and the base class's hidden-chart
                // constraint for the button is switched on.
                ChartView.Hidden = true;
                HookChartButton.Hidden = true;
                _hookChartButtonChartHiddenConstraint.Active = true;
            }

            set.Bind(ErrorView).For(v => v.Hidden).To(vm => vm.ErrorMessage).WithConversion(new InvertedStringEmptyValueConverter());
            set.Bind(ErrorView).For(v => v.Text).To(vm => vm.ErrorMessage);

            set.Bind(MarketClosedButton).For(v => v.Hidden).To(vm => vm.MarketIsTradeable);
            set.Bind(MarketClosedButton).For(v => v.ImageName).To(vm => vm.OrderAllowance.ImageName);
            set.Bind(MarketClosedButton).For(nameof(CiButton.DynamicTitle)).To(vm => vm.DisplayText);
            // Market details show only when a DirectionCache exists and the ticket is not
            // advanced; this overrides the assignment inside the DirectionCache block.
            _marketDetailsV2.Root.Hidden = ViewModel.DirectionCache == null || ViewModel.IsAdvancedTicket;
            // The DMA delete button's container is hidden while the conditional order's state is
            // active.
            set.Bind(DeleteDMAOrderButton.Superview).For(v => v.Hidden).To(vm => vm.ConditionalOrderDetailsRecord.StateIsActive);
            set.Bind(DeleteOrderButton.Superview).For(v => v.Hidden).To(vm => vm.ViewState).WithConversion<ViewStateToBoolConverter>();
            set.Bind(DeleteDMAOrderButton).To(vm => vm.DeleteCommand);
            set.Bind(DeleteOrderButton).To(vm => vm.DeleteCommand);
            set.Bind(UpdateOrderButton).To(vm => vm.UpdateCommand);
            set.Bind(UpdateOrderButton.Superview).For(v => v.Hidden).To(vm => vm.ViewState).WithConversion<ViewStateToBoolConverter>();
            // Accessibility follows CanUpdateDelete once bound, replacing the true set in
            // ViewDidLoad.
            set.Bind(UpdateOrderButton).For(v => v.IsAccessibilityElement).To(vm => vm.CanUpdateDelete);
            set.Bind(UpdateOrderButton).For(v => v.IsAccessibilityElement).To(vm => vm.CanUpdateDelete);
            set.Bind(DeleteOrderButton).For(v => v.IsAccessibilityElement).To(vm => vm.CanUpdateDelete);
            set.Bind(DeleteOrderButton).For(v => v.IsAccessibilityElement).To(vm => vm.CanUpdateDelete);
            
            set.Bind(DirectionSegmentedControl).For(v => v.DirectionIsBuy).To(vm => vm.DirectionCache.IsBuying);
            set.Bind(DirectionSegmentedControl).For(v => v.SelectionCommand).To(vm => vm.DirectionCache.QuoteSelectionCommand);
            set.Bind(DirectionSegmentedControl).For(v => v.BuyText).To(vm => vm.DirectionCache.BuyText);
            set.Bind(DirectionSegmentedControl).For(v => v.SellText).To(vm => vm.DirectionCache.SellText);
            
            set.Bind(DirectionSegmentedControl).For(v => v.Hidden).To(vm => vm.ViewState).WithConversion<ViewStateToBoolConverter>();

            set.Bind(DirectionSegmentedControl).For(v => v.Hidden).To(vm => vm.ViewState).WithConversion<ViewStateToBoolConverter>();
            
            // The market and current selector are passed as lambdas, so the options collection
            // reads them from the view model whenever it needs them, not once here.
            var viewModel = new OrderOptionsCollectionAccordionAndFlow(() => ViewModel.CurrentMarket, () =>
            {
                return ViewModel.OrderAllowance.CurrentSelector;
            }, ViewModel.OtherSelectors);
            // Method groups become delegates, so the options collection calls back into the view
            // model for quotes.
            viewModel.QuoteAndSelected = ViewModel.GetQuoteAndSelected;
            viewModel.QuoteAndDeltas = ViewModel.GetQuoteAndDeltas;
            
            _dataSource = new OrderOptionsDataSource(viewModel, ViewModel.NavigationService, ViewModel.EventAggregator,
                ViewModel.FirstPrioritySelector);
            OrderOptionsTableView.RowHeight = UITableView.AutomaticDimension;
            // The existing bottom constraint is removed and the property is pointed at one built
            // in code against ViewBottomBar. The binding below and both keyboard handlers act on
            // the new constraint, so that binding must come after this line.
            Root.RemoveConstraint(TableViewBottomConstraint);
            TableViewBottomConstraint = OrderOptionsTableView.NoisyBottomAlignment(ViewBottomBar, MobileTabsViewController.BottomBarHeight);
            OrderOptionsTableView.EstimatedRowHeight = 40;
            OrderOptionsTableView.SeparatorStyle = UITableViewCellSeparatorStyle.SingleLine;
            OrderOptionsTableView.Source = _dataSource;
            OrderOptionsTableView.TintColor = AppColors.Orange;

            set.Bind(TableViewBottomConstraint).For(b => b.Active).To(vm => vm.ViewState).WithConversion<ViewStateToBoolConverter>();

            // The table is shown only when the market is tradeable.
            set.Bind(OrderOptionsTableView).For(v => v.Hidden).To(vm => vm.MarketIsTradeable).WithConversion(new InvertedBoolConverter());

            _dataSource.SeparatorInset = UIEdgeInsets.Zero;
            
            
            // RootViewModel is bound first; the nested RootViewModel paths below target properties
            // of that object.
            set.Bind(_dataSource).For(v => v.RootViewModel).To(vm => vm.DataBinding.OpenFlow);

            set.Bind(_dataSource).For(v => v.RootViewModel.QuoteOrSelected).To(vm => vm.DataBinding.Selected);
            set.Bind(_dataSource).For(v => v.RootViewModel.QuoteAndSelected).To(vm => vm.GetQuoteAndSelected);
            set.Bind(_dataSource).For(v => v.RootViewModel.QuoteOrDeltas).To(vm => vm.DataBinding.OpenFlow);            
            set.Bind(_dataSource).For(v => v.RootViewModel.QuoteAndDeltas).To(vm => vm.GetQuoteAndDeltas);
            set.Bind(_dataSource).For(v => v.RootViewModel.Market).To(vm => vm.Market);
            set.Bind(_dataSource).For(v => v.RootViewModel.TriggerSetForResetUi).To(vm => vm.DataBinding.TriggerSetForResetUi);
            set.Bind(_dataSource).For(v => v.RootViewModel.TriggerSetForResetUi).For(v => v.ParentVisibility).To(vm => vm.DataBinding.ParentVisibility);
        }

        /// <inheritdoc />
        protected override void StyleViews([NotNull] MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, OrderDetailsViewModel> set)
        {
            base.StyleViews(set);

            UpdateOrderButton.BordersColor = AppColors.OrderOptionsButtonBorderColor;
            DeleteOrderButton.BordersColor = AppColors.OrderOptionsButtonBorderColor;

            DeleteOrderButton.TitleColor = AppColors.OrderDeleteButtonColor;
            UpdateOrderButton.TitleColor = AppColors.SecondaryButtonTitleColor;
        }

        /// <inheritdoc />
        protected override void SetupTexts()
        {
            // The update title matches what the IsAdvancedTicket setter writes, while the delete
            // title there depends on the ticket.
            DeleteDMAOrderButton.DynamicTitle = OrderResources.Delete;
            UpdateOrderButton.DynamicTitle = OrderResources.ModifyOrder;
            MarketClosedButton.DynamicTitle = OrderResources.MarketClosed;
        }

        private void KeyboardStateChangedFrame(object sender, KeyboardToggleEventArgs e)
        {
 
        }

        private void KeyboardStateChangedDetectorOnKeyboardHidden(object sender, KeyboardToggleEventArgs e)
        {
            // Reassigned on every hide, before the early return below, so the floating button gets
            // the current chart-button view model even when no keyboard layout was recorded.
            HookChartButton.ViewModel = ViewModel.DataBinding.ChartFloatingButtonViewModel;

            // Puts back what the keyboard-shown handler changed, from the values it recorded, and
            // lets Auto Layout place the bottom bar again. Nothing is put back if it has not run.
            if (!_keyboardLayoutApplied)
                return;

            _keyboardLayoutApplied = false;
            TableViewBottomConstraint.Active = _tableViewBottomConstraintWasActive;
            ViewOrderDeleteUpdateButtons.Hidden = _deleteUpdateButtonsWereHidden;
            ConstraintChartContainerVisible.Constant = _chartContainerVisibleConstant;
            // The dimming view shown with the keyboard is hidden again; restoring the recorded
            // values alone would leave it visible.
            DialogHider.Hidden = true;
            AnimationExtensions.Animate(AppStyle.DefaultAnimationTime, View.LayoutIfNeeded);
        }

        private void KeyboardStateChangedDetectorOnKeyboardShown(object sender, KeyboardToggleEventArgs e)
        {
            // The frame is taken before anything below changes it, and the animation uses its
            // original Y.
            var controlFrame = ViewBottomBarContainer.Frame;
            // Recorded on the first show only, so a repeated show does not record its own changes
            // and the keyboard-hidden handler can restore them.
            if (!_keyboardLayoutApplied)
            {
                _keyboardLayoutApplied = true;
                _tableViewBottomConstraintWasActive = TableViewBottomConstraint.Active;
                _deleteUpdateButtonsWereHidden = ViewOrderDeleteUpdateButtons.Hidden;
                _chartContainerVisibleConstant = ConstraintChartContainerVisible.Constant;
            }

            // The table stops tying its bottom to the bar while the bar's frame is moved by hand.
            TableViewBottomConstraint.Active = false;
            ViewBottomBarContainer.FrameBottomToEndOfScreen(ViewBottomBar, AppStyle.KeyboardEndFrameBottom, View);
            // A dimming view is shown behind the bar, with an alpha taken from a shared constant.
            DialogHider.Alpha = (float) CiConstants.ModalPresentationStyle;
            DialogHider.Hidden = false;
            AnimationExtensions.Animate(AppStyle.DefaultAnimationTime, () =>
            {
                // Read inside the animation, after FrameBottomToEndOfScreen has moved the
                // container. Example: container centre Y 600, view centre Y 400, original frame Y
                // 560 and tab bar height 49 give -600 + 400 + 560 - 49 = 311 points added to the
                // container's height.
                var bottomAlignmentConstant = -ViewBottomBarContainer.Center.Y + View.Center.Y + controlFrame.Y - TabBarController.TabBar.Bounds.Height;

                // The container moves to the top, lifted by DialogHiderTopMargin, and keeps its
                // width.
                ViewBottomBarContainer.Frame = new CoreGraphics.CGRect(0 , - DialogHiderTopMargin,
                    ViewBottomBarContainer.Frame.Width,
                    ViewBottomBarContainer.Frame.Height + bottomAlignmentConstant);
                ViewBottomBarContainer.Layer.AddBorderToBottom(UIColor.Clear, 0, 0);

                // The buttons are hidden during the animation, and the chart is hidden once it
                // completes.
                ViewOrderDeleteUpdateButtons.Hidden = true;
            }, HideSimpleChart);

            // Shifts the chart container by the base class offset; the keyboard-hidden handler
            // restores the constant recorded on the first show.
            ConstraintChartContainerVisible.Constant = -simpleChartHideOffset;

            // The container takes the buttons' background colour, and the buttons' frame returns
            // to the container's origin.
            ViewBottomBarContainer.BackgroundColor = ViewBottomBarButtons.BackgroundColor;
            ViewBottomBarButtons.Frame = new CoreGraphics.CGRect(0, 0, ViewBottomBarButtons.Frame.Width, ViewBottomBarButtons.Frame.Height);
        }

    }
}
