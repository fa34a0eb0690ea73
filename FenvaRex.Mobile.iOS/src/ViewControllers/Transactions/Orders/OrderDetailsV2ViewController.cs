/*
 * Builds an order details screen in code: a tab strip at the top of the scrollable content, an
 * estimation bar attached to the market summary, a disclaimer, and a stacked pair of update and
 * delete buttons pinned near the bottom. CreateViewsAndLayout creates and constrains these views,
 * ViewDidLoad configures them, and Bind ties their state to the view model. ViewDidLoad and both
 * keyboard handlers share the buttons container's bottom constraint to move the buttons above the
 * keyboard and back. Request events toggle a progress indicator and lock the tabs while a request
 * runs.
 */
using System;
using System.Linq;
using FenvaRex.Mobile.Core.Messages;
using FenvaRex.Mobile.Core.Messenger;
using FenvaRex.Mobile.Core.Models.Orders;
using FenvaRex.Mobile.Core.Models.Orders.ChildrenV2;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.Orders;
using FenvaRex.Mobile.iOS.Attributes.Presentation;
using FenvaRex.Mobile.iOS.Bindings;
using FenvaRex.Mobile.iOS.Controls;
using FenvaRex.Mobile.iOS.Controls.Orders;
using FenvaRex.Mobile.iOS.Controls.Transactions;
using FenvaRex.Mobile.iOS.Resources;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.UILibrary.TabViews;
using FenvaRex.Mobile.iOS.UILibrary.Transactions;
using FenvaRex.Mobile.iOS.ViewControllers.Base;
using FenvaRex.Mobile.iOS.ViewControllers.Orders.Orders;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Ios.Binding.Views;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewControllers.Transactions.Orders
{
    [ExtendedChildPresentation(ViewModelType = typeof (ShellViewModel))]
    public class OrderDetailsV2ViewController : MarketDirectionWithChartViewControllerBase<OrderDetailsV2ViewModel>
    {
        /// <summary>
        /// Height in points given to the scrollable content view in ViewDidLoad.
        /// </summary>
        private const int ContentHeight = 570;
        private bool _initialized;
        private CiButton _deleteButton;
        private CiButton _updateButton;
        private CiFixedWidthTabView _tabsView;
        private CashEquityOrderSummaryEstimationBar _orderSummaryEstimationBar;
        private CashEquityDisclaimerView _cashEquityDisclaimerView;
        private NSLayoutConstraint _buttonsContainerBottomConstraint;
        private UIStackView _buttonsContainer;

        /// <summary>
        /// Hides the tab bar while this controller sits on a navigation stack it was pushed onto.
        /// </summary>
        public override bool HidesBottomBarWhenPushed => true;

        /// <inheritdoc />
        public override void ViewDidLoad()
        {
            base.ViewDidLoad();

            // An empty array clears any right-hand bar buttons.
            NavigationItem.RightBarButtonItems = new UIBarButtonItem[0];

            this.HasScrollviewContent = true;
            ContentView.OverrideUserInterfaceStyle = UIUserInterfaceStyle.Light;
            ContentViewHeightConstraint.Constant = ContentHeight;

            // Both events share one handler, which reads RequestStatus itself rather than relying
            // on which event fired.
            ViewModel.RequestStarted += UpdateUIInteractionOnRequested;
            ViewModel.RequestFinished += UpdateUIInteractionOnRequested;

            InitializeTabsView();

            // CreateViewsAndLayout creates these fields, so it must have run by this point or the
            // lines throw. The resting offset is the market label height, the same value
            // OnKeyboardHidden restores when HideBottomBarFarther is false.
            _buttonsContainerBottomConstraint.Constant = MarketSummary.MarketLabelHeight;
            _orderSummaryEstimationBar.SeeDetailsTapCommand = ViewModel.SeeDetailsCommand;

            SetupTexts();
            
            // Starts as false; Bind also ties this property to IsSpreadBettingAccount on the view
            // model.
            _cashEquityDisclaimerView.IsSpreadBettingAccount = false;
        }

        public override void ViewWillAppear(bool animated)
        {
            base.ViewWillAppear(animated);

            AppStyle.ApplyLightContent(this.NavigationController);
        }

        public override void ViewDidAppear(bool animated)
        {
            base.ViewDidAppear(animated);

            _marketSummary.BottomHiddenConstraint.Constant = MarketSummary.MarketLabelHeight;
            _marketSummary.AnimateIn();
            
            _marketSummary.BottomHiddenConstraint.Active = false;

            AppStyle.ApplyLightContent(this.NavigationController);
            // Light content is applied here as well as in ViewWillAppear, and the live price is
            // requested each time the screen appears.
            RequestLivePrice();
        }

        public override void ViewDidDisappear(bool animated)
        {
            base.ViewDidDisappear(animated);
            
            // Tells subscribers of the event aggregator that this screen's request is over once
            // the screen has gone.
            ViewModel.EventAggregator.Publish(new RequestEnded(ViewModel.RequestId));
        }

        public override void ViewDidLayoutSubviews()
        {
            base.ViewDidLayoutSubviews();

            // Below 568 points of safe-area height, the BottomMargin constraint is removed. First
            // throws if no constraint on _buttonsContainer has such an identifier, and the check
            // repeats on every layout pass.
            if (Layout.SafeArea.Size.Height < 568)
                Root.RemoveConstraint(_buttonsContainer.Constraints.First(c => c.Identifier?.Contains("BottomMargin") == true));
        }

        /// <inheritdoc />
        public override void AfterLoad()
        {
            base.AfterLoad();
        }

        /// <inheritdoc />
        protected override void CreateViewsAndLayout(UIView contentContainer = null)
        {
            // ContentView is passed instead of the contentContainer argument, so the base lays out
            // into the scrollable content whatever the caller supplies.
            base.CreateViewsAndLayout(ContentView);

            _updateButton = new CiButton();
            _deleteButton = new CiButton();

            // Update sits above delete with equal heights; Bind later hides this whole stack
            // through _updateButton.Superview.
            _buttonsContainer = new UIStackView(new[] {_updateButton, _deleteButton})
            {
                Axis = UILayoutConstraintAxis.Vertical,
                Distribution = UIStackViewDistribution.FillEqually,
                Alignment = UIStackViewAlignment.Fill,
                Spacing = AppStyle.LargeMargin
            }.Initialise();

            // The tab selection command is assigned once here, not bound.
            _tabsView = new CiFixedWidthTabView
            {
                OptionSelected = ViewModel.TabSelectCommand
            }.Initialise();

            _orderSummaryEstimationBar = new CashEquityOrderSummaryEstimationBar().Initialise();
            
            _cashEquityDisclaimerView = new CashEquityDisclaimerView().Initialise();

            ContentView.AddSubview(_tabsView);
            // The estimation bar is given to the market summary as its auxiliary view instead of
            // being added to ContentView here.
            this.MarketSummaryAuxiliarView = _orderSummaryEstimationBar;
            
            _innerView.AddSubview(_cashEquityDisclaimerView);

            // Keys come from nameof on the fields, so renaming a field keeps the interpolated
            // format strings below in step; the literal string passed to Root does not follow and
            // must be edited by hand.
            var viewsDictionary =
                new DictionaryBuilder()
                    .Add(nameof(_tabsView), _tabsView)
                    .Add(nameof(_cashEquityDisclaimerView), _cashEquityDisclaimerView)
                    .Add(nameof(_orderSummaryEstimationBar), _orderSummaryEstimationBar)
                    .Add(nameof(_buttonsContainer), _buttonsContainer)
                    .Dictionary;

            // The tabs are pinned to the top and leading edges at 50 by 306 points. The estimation
            // bar is 85 points tall, with its bottom 10 points above the content view's bottom.
            ContentView.MultipleContraintsWith(viewsDictionary,
                $"V:|[{nameof(_tabsView)}(50)]",
                $"H:|[{nameof(_tabsView)}(306)]",
                $"V:[{nameof(_cashEquityDisclaimerView)}]",
                $"V:[{nameof(_orderSummaryEstimationBar)}(85)]",
                $"V:[{nameof(_orderSummaryEstimationBar)}]-10-|");

            // The returned bottom constraint is kept so ViewDidLoad and the keyboard handlers can
            // move the buttons; horizontally the buttons are inset 24 points from each side of
            // Root.
            _buttonsContainerBottomConstraint = Root.NoisyBottomAlignment(MobileTabsViewController.BottomBarHeight, _buttonsContainer);
            Root.MultipleContraintsWith(viewsDictionary,
                "H:|-24-[_buttonsContainer]-24-|");
            
        }

        protected override void OnKeyboardShown(object sender, Services.Keyboard.KeyboardToggleEventArgs e)
        {
            base.OnKeyboardShown(sender, e);
            var tabBarHeightOffset = TabBarController.TabBar.Bounds.Height;

            // Lifts the buttons clear of the keyboard. For example, KeyboardSize.Bottom 336, tab
            // bar 49 and safe-area bottom 34 give 253 plus LargeMargin. The change is then
            // animated.
            _buttonsContainerBottomConstraint.Constant = e.KeyboardSize.Bottom - tabBarHeightOffset - Layout.SafeArea.Bottom + AppStyle.LargeMargin;
            
            AnimationExtensions.Animate(AppStyle.QuickAnimationTime, View.LayoutIfNeeded);
        }
        
        protected override void OnKeyboardHidden(object sender, Services.Keyboard.KeyboardToggleEventArgs e)
        {
            base.OnKeyboardHidden(sender, e);

            // Returns to the resting offset, or to DoubleMargin when HideBottomBarFarther is set.
            _buttonsContainerBottomConstraint.Constant = HideBottomBarFarther ? AppStyle.DoubleMargin : MarketSummary.MarketLabelHeight;
            
            AnimationExtensions.Animate(AppStyle.QuickAnimationTime, View.LayoutIfNeeded);
        }

        /// <inheritdoc />
        protected override void Bind(MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, OrderDetailsV2ViewModel> set)
        {
            base.Bind(set);

            set.Bind(_tabsView).To(vm => vm.Tabs);
            // _updateButton's superview is _buttonsContainer, so this hides both buttons together;
            // the superview is read when Bind runs, after CreateViewsAndLayout has placed the
            // button there.
            set.Bind(_updateButton.Superview).For(v => v.Hidden).To(vm => vm.UpdateButtonHidden);
            set.Bind(_updateButton).To(vm => vm.UpdateButtonTapped);
            // Both buttons are enabled and disabled together by CanUpdateDelete.
            set.Bind(_updateButton).For(bv => bv.Enabled).To(vm => vm.CanUpdateDelete);
            set.Bind(_updateButton).For(nameof(_updateButton.DynamicTitle)).To(vm => vm.Title);

            set.Bind(_deleteButton).To(vm => vm.DeleteButtonTapped);
            set.Bind(_deleteButton).For(bv => bv.Enabled).To(vm => vm.CanUpdateDelete);

            set.Bind(MarketClosed).For(v => v.Hidden).To(vm => vm.MarketIsTradeable);

            // The estimation bar is hidden for standard orders; otherwise it shows the win, loss,
            // outcome and order fields bound below.
            set.Bind(_orderSummaryEstimationBar).For(v => v.Hidden).To(vm => vm.IsStandardOrder);
            set.Bind(_orderSummaryEstimationBar).For(v => v.WinAmountText).To(vm => vm.WinAmount);
            set.Bind(_orderSummaryEstimationBar).For(v => v.LossAmountText).To(vm => vm.LossAmount);
            set.Bind(_orderSummaryEstimationBar).For(v => v.OutcomeTextLabelText).To(vm => vm.PayoutsHeaderText);
            set.Bind(_orderSummaryEstimationBar).For(v => v.OutcomeIconHidden).To(vm => vm.OutcomeIconHidden);
            set.Bind(_orderSummaryEstimationBar).For(v => v.OutcomeIconIsWin).To(vm => vm.OutcomeIconIsWin);
            set.Bind(_orderSummaryEstimationBar).For(v => v.OutcomeIconIsLoss).To(vm => vm.OutcomeIconIsLoss);
            set.Bind(_orderSummaryEstimationBar).For(v => v.ActionText).To(vm => vm.ActionText);
            set.Bind(_orderSummaryEstimationBar).For(v => v.SizeValueText).To(vm => vm.SizeValueText);
            set.Bind(_orderSummaryEstimationBar).For(v => v.DirectionText).To(vm => vm.DirectionText);
            set.Bind(_orderSummaryEstimationBar).For(v => v.TypeText).To(vm => vm.OrderType);
            set.Bind(_orderSummaryEstimationBar).For(v => v.DateText).To(vm => vm.OrderDate);
            set.Bind(_orderSummaryEstimationBar).For(v => v.PriceValueText).To(vm => vm.PriceValueText);
            set.Bind(_cashEquityDisclaimerView).For(v => v.IsSpreadBettingAccount).To(vm => vm.IsSpreadBettingAccount);
            
            // Hidden must be the inverse of DisclaimerIsVisible, hence the inverted converter.
            set.Bind(_cashEquityDisclaimerView).For(v => v.Hidden).To(vm => vm.DisclaimerIsVisible).WithConversion(new InvertedBoolConverter());
            
        }

        /// <inheritdoc />
        protected override void StyleViews(MvxFluentBindingDescriptionSet<IMvxBindingContextOwner,OrderDetailsV2ViewModel> set)
        {
            base.StyleViews(set);

            // The update button is styled through its border and selected-state colours, the
            // delete button through its plain title and background.
            _updateButton.BordersColor = AppColors.DetailsSecondaryButtonBorderColor;
            _updateButton.SelectedTitleFont = AppFonts.ButtonTextFont;
            _updateButton.SelectedTitleColor = AppColors.OrderDetailsV2UpdateButtonTitleColor;
            _updateButton.SelectedBackgroundColor = AppColors.OrderDetailsV2UpdateButtonSelectedBackgroundColor;

            _deleteButton.TitleFont = AppFonts.ButtonTextFont;
            _deleteButton.TitleColor = AppColors.OrderDetailsV2DeleteButtonTitle;
            _deleteButton.BackgroundColor = AppColors.OrderDetailsV2DeletedButtonBackground;
        }

        private void UpdateUIInteractionOnRequested(object sender, EventArgs e)
        {
            // The progress HUD shows only while a request is running and the view model is in the
            // foreground; the tabs are disabled for as long as the request runs.
            ProgressHud.Visible = ViewModel.RequestStatus == RequestStatus.Started && ViewModel.IsForeground;

            _tabsView.Enabled = ViewModel.RequestStatus != RequestStatus.Started;
            
            // Applies UpdateButtonHidden to the container immediately on each request event,
            // alongside the binding.
            _updateButton.Superview.Hidden = ViewModel.UpdateButtonHidden;
        }

        private void InitializeTabsView()
        {
            // Seeds the tab strip from the view model once; Bind also binds the tabs.
            _tabsView.Options = ViewModel.Tabs;
            _tabsView.SelectedOption = ViewModel.SelectedTab;
        }

        private void SetupTexts()
        {
            _cashEquityDisclaimerView.DisclaimerText = OrderResources.CfdDisclaimer;
        }
    }
}
