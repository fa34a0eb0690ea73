/*
 * Runs a modal account summary that shows the client's account value, cash, profit and loss and
 * available-to-trade figures bound from ClientFinancialOverviewViewModel, and can also host an
 * optional margin details subview. On its first appearance the content container slides up in two
 * animation stages. Tapping either close area, or either funds button, first slides the modal down
 * and only then runs the close command, the add-funds command or the withdrawal interaction. Tap
 * recognizers, button handlers and the theme-change subscription are attached on every
 * ViewWillAppear and removed on disappear or unload. The view model's
 * ShowClientFinancialMarginDetailsView flag decides whether an incoming margin details view is
 * added to Container or the current one is torn down.
 */
using System;
using System.Linq;
using FenvaRex.Mobile.Core.Enums.ClientFinancialOverview;
using FenvaRex.Mobile.Core.ViewModels.ClientFinancialOverview;
using FenvaRex.Mobile.iOS.Controls.Account;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.ViewControllers.Base;
using FenvaRex.Mobile.iOS.Views.ClientFinancialOverview;
using Foundation;
using MvvmCross.Commands;
using MvvmCross.Platforms.Ios.Presenters.Attributes;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewControllers.ClientFinancialOverview
{
    [MvxModalPresentation(
        ModalPresentationStyle = UIModalPresentationStyle.OverCurrentContext,
        ModalTransitionStyle = UIModalTransitionStyle.CrossDissolve,
        WrapInNavigationController = true)]
    [Register("ClientFinancialOverviewViewController")]
    public partial class ClientFinancialOverviewViewController : ViewControllerBase<ClientFinancialOverviewViewModel>
    {
        /// <summary>
        /// Length in seconds of each of the two slide-up stages; with zero delay the whole entry
        /// takes 0.5 + 0.5 = 1 second.
        /// </summary>
        private const float AnimationDuration = 0.5f;
        private const int AnimationDelay = 0;
        /// <summary>
        /// A damping ratio below 1 lets the second, spring-driven stage overshoot slightly before
        /// it settles.
        /// </summary>
        private const float SpringWithDampingRatio = 0.7f;
        private const float InitialSpringVelocity = 0.3f;

        /// <summary>
        /// Set on the first ViewWillAppear so the slide-up entry plays once and later appearances
        /// show the modal without replaying it.
        /// </summary>
        private bool _viewHasBeenAlreadyShown;
        /// <summary>
        /// Both recognizers are created in AttachEvents and disposed and nulled in DetachEvents;
        /// null means the handlers are currently detached.
        /// </summary>
        private UITapGestureRecognizer _closeIconContainerGestureRecognizer;
        private UITapGestureRecognizer _closeViewGestureRecognizer;
        private ClientFinancialMarginDetails _clientFinancialMarginDetailsView;
        /// <summary>
        /// Filled in by binding from the view model's CloseCommand; the private getter means only
        /// this controller can run it, which it does after the slide-down finishes.
        /// </summary>
        public IMvxCommand CloseCommand { set; private get; }
        public IMvxCommand<FundsActionType> FundsButtonClickedCommand { set; private get; }

        public ClientFinancialMarginDetails ClientFinancialMarginDetailsView
        {
            // Binding target for the view model's margin details view. When the flag is on, the
            // incoming view is stored and, if non-null, added to Container. When the flag is off,
            // the current view is removed and disposed first and the new value is stored without
            // being added. That order matters, because RemoveClientFinancialMarginDetailsView
            // works on the field, so assigning first would lose the reference to the view that is
            // actually on screen.
            set
            {
                if (ViewModel.ShowClientFinancialMarginDetailsView)
                {
                    _clientFinancialMarginDetailsView = value;
                    if (_clientFinancialMarginDetailsView != null)
                    {
                        Container.AddSubview(_clientFinancialMarginDetailsView);
                    }
                }
                else
                {
                    RemoveClientFinancialMarginDetailsView();
                    _clientFinancialMarginDetailsView = value;
                }
            }
        }

        protected override bool ShouldBindBackground => false;

        #region Overrides

        public override void ViewDidLoad()
        {
            base.ViewDidLoad();
        }

        /// <summary>
        /// Handlers are reattached on every appearance because ViewWillDisappear removes them.
        /// </summary>
        public override void ViewWillAppear(bool animated)
        {
            base.ViewWillAppear(animated);
            AttachEvents();
            if (!_viewHasBeenAlreadyShown)
            {
                _viewHasBeenAlreadyShown = true;
                // No completion action is needed on entry, so null is passed.
                SlideUpModal(null);
            }
        }

        public override void ViewWillDisappear(bool animated)
        {
            base.ViewWillDisappear(animated);
            // Events are detached on every disappear and attached again in ViewWillAppear when
            // this screen returns.
            DetachEvents();
        }

        /// <summary>
        /// When margin details are shown, forces any pending layout on each direct subview of the
        /// details view and then on the view itself. It returns early when the flag is off or no
        /// view is held. BeforeBinding also calls this directly.
        /// </summary>
        public override void ViewDidLayoutSubviews()
        {
            base.ViewDidLayoutSubviews();
            if (!ViewModel.ShowClientFinancialMarginDetailsView || _clientFinancialMarginDetailsView == null)
            {
                return;
            }

            foreach (var subView in _clientFinancialMarginDetailsView.Subviews)
            {
                subView.LayoutIfNeeded();
            }

            _clientFinancialMarginDetailsView.LayoutIfNeeded();
        }

        /// <summary>
        /// DetachEvents treats null recognizers as already detached, so running after
        /// ViewWillDisappear has already detached does nothing.
        /// </summary>
        public override void ViewDidUnload()
        {
            DetachEvents();
            base.ViewDidUnload();
        }

        #endregion

        #region Base
        
        /// <summary>
        /// Registers each outlet under its accessibility identifier entry; CloseView, CloseIcon and
        /// the layout constraints are not registered.
        /// </summary>
        protected override void SetupAccessibilityIdentifiers()
        {
            AccessibilityIdentifiers.ClientFinancialOverviewContainer = Container;
            AccessibilityIdentifiers.ClientFinancialOverviewCloseIconContainer = CloseIconContainer;
            AccessibilityIdentifiers.ClientFinancialOverviewAccountSwitcher = AccountSwitcher;
            AccessibilityIdentifiers.ClientFinancialOverviewAccountValueLabel = AccountValueLabel;
            AccessibilityIdentifiers.ClientFinancialOverviewAccountValue = AccountValue;
            AccessibilityIdentifiers.ClientFinancialOverviewCashLabel = CashLabel;
            AccessibilityIdentifiers.ClientFinancialOverviewCashValue = CashValue;
            AccessibilityIdentifiers.ClientFinancialOverviewProfitAndLossLabel = ProfitAndLossLabel;
            AccessibilityIdentifiers.ClientFinancialOverviewProfitAndLossValue = ProfitAndLossValue;
            AccessibilityIdentifiers.ClientFinancialOverviewIsoContainer = IsoContainer;
            AccessibilityIdentifiers.ClientFinancialOverviewIsoValue = IsoValue;
            AccessibilityIdentifiers.ClientFinancialOverviewMarginIndicatorLabel = MarginIndicatorLabel;
            AccessibilityIdentifiers.ClientFinancialOverviewMarginIndicatorValue = MarginIndicatorValue;
            AccessibilityIdentifiers.ClientFinancialOverviewTotalMarginLabel = TotalMarginLabel;
            AccessibilityIdentifiers.ClientFinancialOverviewTotalMarginValue = TotalMarginValue;
            AccessibilityIdentifiers.ClientFinancialOverviewMarginContainer = MarginContainer;
            AccessibilityIdentifiers.ClientFinancialOverviewAvailableToTradeLabel = AvailableToTradeLabel;
            AccessibilityIdentifiers.ClientFinancialOverviewAvailableToTradeValue = AvailableToTradeValue;
            AccessibilityIdentifiers.ClientFinancialOverviewAddFundsButton = AddFundsButton;
            AccessibilityIdentifiers.ClientFinancialOverviewWithdrawFundsButton = WithdrawFundsButton;
        }

        #endregion

        #region BindingContext

        /// <summary>
        /// Queues work through ApplyUpdateActionDelayed. When margin details are shown, it expands
        /// the YourTrades row, forces layout, refreshes the crypto holdings data and then calls
        /// UpdateExpandedState(false), so the refresh runs while that row is expanded.
        /// </summary>
        protected override void BeforeBinding()
        {
            ConstraintThemeChangedNotifier.Instance.ApplyUpdateActionDelayed(() =>
            {
                if (ViewModel.ShowClientFinancialMarginDetailsView)
                {
                    ViewModel.UpdateExpandedState(true, ExpandableRowKind.YourTrades);
                    if (_clientFinancialMarginDetailsView != null)
                    {
                        ViewDidLayoutSubviews();
                        _clientFinancialMarginDetailsView.RefreshCryptocurrencyHoldingsData();
                    }

                    ViewModel.UpdateExpandedState(false);
                }
            });
        }

        /// <summary>
        /// Each value label gets two bindings, a plain text binding and an AttributedText binding
        /// to its status-formatted variant. The three bindings on this controller feed the close
        /// command, the funds command and the margin details setter above.
        /// </summary>
        protected override void Bind(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<MvvmCross.Binding.BindingContext.IMvxBindingContextOwner, ClientFinancialOverviewViewModel> set)
        {
            set.Bind(AccountSwitcher).To(vm => vm.AccountSwitcher).OneWay();
            set.Bind(AccountValue).To(vm => vm.TotalAccountValue).OneWay();
            set.Bind(CashValue).To(vm => vm.CashUsdValue).OneWay();
            set.Bind(ProfitAndLossValue).To(vm => vm.ProfitAndLossAndExiting).OneWay();
            set.Bind(AvailableToTradeValue).To(vm => vm.AvailableToTrade).OneWay();
            set.Bind(this).For(v => v.CloseCommand).To(vm => vm.CloseCommand);
            set.Bind(this).For(v => v.ClientFinancialMarginDetailsView).To(vm => vm.ClientFinancialMarginDetailsView);
            set.Bind(this).For(v => v.FundsButtonClickedCommand).To(vm => vm.FundsButtonClickedCommand);
            set.Bind(AccountValue).For(v => v.AttributedText).To(vm => vm.TotalAccountValueStatusFormattedText);
            set.Bind(CashValue).For(v => v.AttributedText).To(vm => vm.CashStatusFormattedText);
            set.Bind(ProfitAndLossValue).For(v => v.AttributedText).To(vm => vm.ProfitAndLossAndExitingWithStatusFormattedText);
            set.Bind(AvailableToTradeValue).For(v => v.AttributedText).To(vm => vm.AvailableToTradeWithStatusFormattedText);
        }

        protected override void StyleViews(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<MvvmCross.Binding.BindingContext.IMvxBindingContextOwner, ClientFinancialOverviewViewModel> set)
        {
            base.StyleViews(set);

            // Matches the status bar background to the current status bar height; within this
            // controller it is set only here, during styling.
            StatusBarBackgroundViewHeightConstraint.Constant = UIApplication.SharedApplication.GetStatusBarHeight();
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Both close recognizers route here. CloseCommand runs in the slide-down completion, so
        /// the modal finishes animating out before the view model closes it.
        /// </summary>
        private void OnCloseTap()
        {
            SlideDownModal(() =>
            {
                CloseCommand.Execute();
            });
        }

        /// <summary>
        /// The async lambda is passed as a plain Action, so SlideDownModal does not wait for
        /// TriggerAsync to complete.
        /// </summary>
        private void WithdrawFundsButtonOnTouchUpInside(object sender, EventArgs e)
        {
            SlideDownModal(async () =>
            {
                await ViewModel.CreateWithdrawalInteraction.TriggerAsync();
            });
        }

        private void AddFundsButtonOnTouchUpInside(object sender, EventArgs e)
        {
            SlideDownModal(() =>
            {
                // The null-conditional makes this a no-op if the view model is already gone when
                // the animation completes.
                ViewModel?.AddFundsCommand.Execute();
            });
        }

        #endregion

        #region Animation

        /// <summary>
        /// Entry animation. The container offset is reset to 0, then the first stage runs the
        /// animation built by CreateContainerOffsetAnimation(-0.2f) with an ease-in curve. When
        /// that stage completes, a spring stage moves the offset to -10 and then calls the
        /// callback. Each stage takes AnimationDuration, so the entry runs for 1 second in total.
        /// </summary>
        private void SlideUpModal(Action actionOnAnimationEnd)
        {            
            // Sets a known starting offset before anything animates.
            UpdateContainerOffset(0);

            // Start Animation Now
            UIView.Animate(
                AnimationDuration,
                AnimationDelay,
                UIViewAnimationOptions.CurveEaseIn,
                CreateContainerOffsetAnimation(-0.2f), () =>
                {
                    // Nested in the first stage's completion, so the spring stage starts only
                    // after the first stage ends.
                    UIView.AnimateNotify(
                        AnimationDuration,
                        AnimationDelay,
                        SpringWithDampingRatio,
                        InitialSpringVelocity,
                        UIViewAnimationOptions.CurveEaseIn,
                        () =>
                        {
                            UpdateContainerOffset(-10);
                        },
                        (bool finished) =>
                        {
                            // Runs whether or not the animation finished, because the finished
                            // flag is ignored.
                            actionOnAnimationEnd?.Invoke();
                        });
                });
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Builds fresh recognizers on each call and subscribes the buttons and the theme notifier.
        /// It is paired one-to-one with DetachEvents.
        /// </summary>
        private void AttachEvents()
        {
            _closeIconContainerGestureRecognizer = new UITapGestureRecognizer(OnCloseTap);
            _closeViewGestureRecognizer = new UITapGestureRecognizer(OnCloseTap);
            CloseIconContainer.AddGestureRecognizer(_closeIconContainerGestureRecognizer);
            CloseView.AddGestureRecognizer(_closeViewGestureRecognizer);

            AddFundsButton.TouchUpInside += AddFundsButtonOnTouchUpInside;
            WithdrawFundsButton.TouchUpInside += WithdrawFundsButtonOnTouchUpInside;

            // Theme or contrast changes refresh the status bar style while the screen is visible.
            // DetachEvents removes the same method group, and because delegate equality matches
            // it, the -= takes this handler off.
            ConstraintThemeChangedNotifier.Instance.ThemeOrContrastChanged += AutoDetectStatusBarStyleConformance.UpdateStatusBarStyle;
        }

        /// <summary>
        /// Button and theme handlers are removed only when both recognizers exist, which keeps
        /// teardown in step with AttachEvents, where all of them are added together.
        /// </summary>
        private void DetachEvents()
        {
            if (_closeIconContainerGestureRecognizer == null || _closeViewGestureRecognizer == null)
            {
                return;
            }

            CloseIconContainer.RemoveGestureRecognizer(_closeIconContainerGestureRecognizer);
            CloseView.RemoveGestureRecognizer(_closeViewGestureRecognizer);

            // The native recognizers are disposed only after they have been removed from their
            // views, and the fields are nulled so a second detach returns early.
            _closeIconContainerGestureRecognizer.Dispose();
            _closeViewGestureRecognizer.Dispose();
            _closeIconContainerGestureRecognizer = null;
            _closeViewGestureRecognizer = null;

            AddFundsButton.TouchUpInside -= AddFundsButtonOnTouchUpInside;
            WithdrawFundsButton.TouchUpInside -= WithdrawFundsButtonOnTouchUpInside;

            ConstraintThemeChangedNotifier.Instance.ThemeOrContrastChanged -= AutoDetectStatusBarStyleConformance.UpdateStatusBarStyle;
        }

        /// <summary>
        /// Acts only when the held view is a direct subview of Container. A null field never
        /// matches, so in that case this returns without changes.
        /// </summary>
        private void RemoveClientFinancialMarginDetailsView()
        {
            if (!Container.Subviews.Contains(_clientFinancialMarginDetailsView))
            {
                return;
            }

            _clientFinancialMarginDetailsView.RemoveFromSuperview();
            _clientFinancialMarginDetailsView.Dispose();
            // Clearing the field makes ViewDidLayoutSubviews and BeforeBinding skip the details
            // view afterward.
            _clientFinancialMarginDetailsView = null;
        }

        #endregion

        #region Outlets

        [Outlet]
        private AccountSwitcher AccountSwitcher { get; set; }

        [Outlet]
        private CiLabel AccountValue { get; set; }

        [Outlet]
        private CiLabel AccountValueLabel { get; set; }

        [Outlet]
        private CiButton AddFundsButton { get; set; }

        [Outlet]
        private CiLabel AvailableToTradeLabel { get; set; }

        [Outlet]
        private CiLabel AvailableToTradeValue { get; set; }

        [Outlet]
        private CiLabel CashLabel { get; set; }

        [Outlet]
        private CiLabel CashValue { get; set; }

        [Outlet]
        private UIImageView CloseIcon { get; set; }

        [Outlet]
        private UIView CloseIconContainer { get; set; }

        [Outlet]
        private UIView CloseView { get; set; }

        [Outlet]
        private UIView Container { get; set; }

        [Outlet]
        private NSLayoutConstraint ContainerBottomConstraint { get; set; }

        [Outlet]
        private NSLayoutConstraint ContainerTopConstraint { get; set; }

        [Outlet]
        private UIView IsoContainer { get; set; }

        [Outlet]
        private CiLabel IsoValue { get; set; }

        [Outlet]
        private UIView MarginContainer { get; set; }

        [Outlet]
        private CiLabel MarginIndicatorLabel { get; set; }

        [Outlet]
        private CiLabel MarginIndicatorValue { get; set; }

        [Outlet]
        private CiLabel ProfitAndLossLabel { get; set; }

        [Outlet]
        private CiLabel ProfitAndLossValue { get; set; }

        [Outlet]
        private NSLayoutConstraint SafeAreaSpaceHeightConstraint { get; set; }

        [Outlet]
        private UIView StatusBarBackgroundView { get; set; }

        [Outlet]
        private NSLayoutConstraint StatusBarBackgroundViewHeightConstraint { get; set; }

        [Outlet]
        private UIView TopbarSeparator { get; set; }

        [Outlet]
        private CiLabel TotalMarginLabel { get; set; }

        [Outlet]
        private CiLabel TotalMarginValue { get; set; }

        [Outlet]
        private CiButton WithdrawFundsButton { get; set; }

        /// <summary>
        /// Disposes each designer outlet and sets it to null; the null checks make a repeated call
        /// a no-op.
        /// </summary>
        private void ReleaseDesignerOutlets()
        {
            if (AccountSwitcher != null)
            {
                AccountSwitcher.Dispose();
                AccountSwitcher = null;
            }

            if (AccountValue != null)
            {
                AccountValue.Dispose();
                AccountValue = null;
            }

            if (AccountValueLabel != null)
            {
                AccountValueLabel.Dispose();
                AccountValueLabel = null;
            }

            if (AddFundsButton != null)
            {
                AddFundsButton.Dispose();
                AddFundsButton = null;
            }

            if (AvailableToTradeLabel != null)
            {
                AvailableToTradeLabel.Dispose();
                AvailableToTradeLabel = null;
            }

            if (AvailableToTradeValue != null)
            {
                AvailableToTradeValue.Dispose();
                AvailableToTradeValue = null;
            }

            if (CashLabel != null)
            {
                CashLabel.Dispose();
                CashLabel = null;
            }

            if (CashValue != null)
            {
                CashValue.Dispose();
                CashValue = null;
            }

            if (CloseIcon != null)
            {
                CloseIcon.Dispose();
                CloseIcon = null;
            }

            if (CloseIconContainer != null)
            {
                CloseIconContainer.Dispose();
                CloseIconContainer = null;
            }

            if (CloseView != null)
            {
                CloseView.Dispose();
                CloseView = null;
            }

            if (Container != null)
            {
                Container.Dispose();
                Container = null;
            }

            if (ContainerBottomConstraint != null)
            {
                ContainerBottomConstraint.Dispose();
                ContainerBottomConstraint = null;
            }

            if (ContainerTopConstraint != null)
            {
                ContainerTopConstraint.Dispose();
                ContainerTopConstraint = null;
            }

            if (IsoContainer != null)
            {
                IsoContainer.Dispose();
                IsoContainer = null;
            }

            if (IsoValue != null)
            {
                IsoValue.Dispose();
                IsoValue = null;
            }

            if (MarginContainer != null)
            {
                MarginContainer.Dispose();
                MarginContainer = null;
            }

            if (MarginIndicatorLabel != null)
            {
                MarginIndicatorLabel.Dispose();
                MarginIndicatorLabel = null;
            }

            if (MarginIndicatorValue != null)
            {
                MarginIndicatorValue.Dispose();
                MarginIndicatorValue = null;
            }

            if (ProfitAndLossLabel != null)
            {
                ProfitAndLossLabel.Dispose();
                ProfitAndLossLabel = null;
            }

            if (ProfitAndLossValue != null)
            {
                ProfitAndLossValue.Dispose();
                ProfitAndLossValue = null;
            }

            if (SafeAreaSpaceHeightConstraint != null)
            {
                SafeAreaSpaceHeightConstraint.Dispose();
                SafeAreaSpaceHeightConstraint = null;
            }

            if (StatusBarBackgroundView != null)
            {
                StatusBarBackgroundView.Dispose();
                StatusBarBackgroundView = null;
            }

            if (StatusBarBackgroundViewHeightConstraint != null)
            {
                StatusBarBackgroundViewHeightConstraint.Dispose();
                StatusBarBackgroundViewHeightConstraint = null;
            }

            if (TopbarSeparator != null)
            {
                TopbarSeparator.Dispose();
                TopbarSeparator = null;
            }

            if (TotalMarginLabel != null)
            {
                TotalMarginLabel.Dispose();
                TotalMarginLabel = null;
            }

            if (TotalMarginValue != null)
            {
                TotalMarginValue.Dispose();
                TotalMarginValue = null;
            }

            if (WithdrawFundsButton != null)
            {
                WithdrawFundsButton.Dispose();
                WithdrawFundsButton = null;
            }
        }

        #endregion
    }
}
