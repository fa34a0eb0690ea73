/*
 * Builds and drives the trade ticket screen. It creates a floating order-summary estimation bar,
 * tabs below it, a main submit button and a try-again/cancel pair. Clients also get a corner close
 * button, while all other users get an error disclaimer. IsClient picks those extras, their
 * bindings and the spotlight behaviour. The view model's TradeCostVisible reaches
 * ToggleTradeCostsBarVisibility through a bound setter, and that method animates the bar's height
 * between 0 and ContentHeight, then writes the applied state back in its completion. Bind targets
 * views made in CreateViewsAndLayout, so those views must exist before binding.
 */
using FenvaRex.Mobile.iOS.ViewControllers.Base;
using FenvaRex.Mobile.Core.ViewModels;
using System.Collections.Immutable;
using Cirrious.FluentLayouts.Touch;
using FenvaRex.Mobile.iOS.Attributes.Presentation;
using FenvaRex.Mobile.iOS.Builders;
using FenvaRex.Mobile.iOS.Constants;
using FenvaRex.Mobile.iOS.Controls.Transactions.Base;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.iOS.Extensions;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.iOS.Extensions.Bindings;
using FenvaRex.Mobile.Core.Networking.Resolvers.Interfaces;
using FenvaRex.Mobile.iOS.Services.Keyboard;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.UILibrary.TabViews;
using FenvaRex.Mobile.iOS.Utilities;
using MvvmCross.Binding.BindingContext;
using System;
using System.Threading.Tasks;
using System.Linq;
using FenvaRex.Mobile.Core.ViewModels.TradeV2;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Models;
using UIKit;
using SOLRIRO.Common;

namespace FenvaRex.Mobile.iOS.ViewControllers.Transactions.TradeV2
{
    [ExtendedChildPresentationAttribute(ViewModelType = typeof(ShellViewModel))]
    public class TradeTicketV2ViewController : MarketDirectionWithChartViewControllerBase<TradeTicketV2ViewModel>
    {
        /// <summary>
        /// Height the bar's equal-height constraints are set to when it opens; closing sets them to
        /// 0.
        /// </summary>
        const int ContentHeight = 570;

        /// <summary>
        /// Kept so its handler can be detached when a new interaction is assigned and so
        /// ViewDidAppear can show it.
        /// </summary>
        private ICiInteraction _showSpotlightInteraction;
        private CiButton _mainButton;
        private CiButton _closeViewButton;
        private CiButton _cancelButton;
        private CiButton _tryAgainButton;
        private CiFixedWidthTabView _tabsView;
        /// <summary>
        /// Floating order-summary bar whose height constraint is animated open and closed.
        /// </summary>
        private OrderSummaryViewBase _orderSummaryEstimationBar;
        private NSLayoutConstraint _tradeCostsEstimationBarHeightConstraint;
        /// <summary>
        /// Current bar animation; the toggle stops, finishes or discards it before starting a new
        /// one.
        /// </summary>
        private UIViewPropertyAnimator _tradeCostsEstimationBarAnimator;
        /// <summary>
        /// State set only when a tabs animation completes; UpdateTabsInteractive compares new
        /// requests against it.
        /// </summary>
        private bool _isTabsInteractionEnabled;
        /// <summary>
        /// The keyboard handlers swap this fixed height for the bottom pin below and back again.
        /// </summary>
        private NSLayoutConstraint _mainButtonHeightConstraint;
        private NSLayoutConstraint _mainButtonBottomConstraint;

        public override bool HidesBottomBarWhenPushed => ViewModel.IsClient; // don't hide the tab bar if we are an Advisor

        /// <summary>
        /// Write-only target of the EnableScrolling binding.
        /// </summary>
        public bool IsTabsInteractionEnabled { set => UpdateTabsInteractive(value); }

        private Controls.Base.DisclaimerView _disclaimerView;
        private UIStackView _tryCancelStack;

        /// <summary>
        /// Bar visibility last applied by ToggleTradeCostsBarVisibility; it is compared with
        /// ViewModel.TradeCostVisible to decide whether anything must change.
        /// </summary>
        private bool _tradeCostVisible;
        /// <summary>
        /// Bound to the view model's TradeCostVisible; the toggle takes its target state from
        /// ViewModel.TradeCostVisible itself.
        /// </summary>
        public bool TradeCostVisible { set => ToggleTradeCostsBarVisibility(value); }

        public ICiInteraction ShowSpotlightInteraction {
            set {
                // Detaching first keeps a replaced interaction from still calling this controller.
                if (_showSpotlightInteraction != null)
                    _showSpotlightInteraction.Requested -= ShowSpotlightInteractionOnRequested;

                _showSpotlightInteraction = value;
                _showSpotlightInteraction.Requested += ShowSpotlightInteractionOnRequested;
            }
        }

        public ICiInteraction RefreshViewInteraction {
            set {
                if (_refreshViewInteraction != null)
                    _refreshViewInteraction.Requested -= RefreshViewInteractionOnRequested;

                _refreshViewInteraction = value;
                _refreshViewInteraction.Requested += RefreshViewInteractionOnRequested;
            }
        }

        private ICiInteraction _refreshViewInteraction;

        public override void ViewDidLoad()
        {
            base.ViewDidLoad();
        }

        public override void ViewDidAppear(bool animated)
        {
            base.ViewDidAppear(animated);

            // Only clients are shown the spotlight once the view is on screen.
            if (ViewModel.IsClient)
                this.ShowSpotlight(_showSpotlightInteraction);
        }

        public override void ViewDidDisappear(bool animated)
        {
            base.ViewDidDisappear(animated);

            // For non-clients the spotlight is recorded as presented when the view leaves.
            if (!ViewModel.IsClient)
                ViewModel.MarkSpotlightAsPresented();
        }

        public override void ViewWillDisappear(bool animated)
        {
            // The chart view may not exist yet, hence the null check; it is disabled while the
            // screen is away and enabled again before it returns.
            if (_chartInnerViewController.ChartViewObject != null)
            {
                _chartInnerViewController.ChartViewObject.Enabled = false;
            }

            base.ViewWillDisappear(animated);
        }
        public override void ViewWillAppear(bool animated)
        {
            if (_chartInnerViewController.ChartViewObject != null)
            {
                _chartInnerViewController.ChartViewObject.Enabled = true;
            }

            base.ViewWillAppear(animated);
        }

        public override void ViewDidLayoutSubviews()
        {
            base.ViewDidLayoutSubviews();
            // Pushes the applied bar state back after every layout pass; when the values already
            // match, the toggle finds both flags equal and returns early.
            ViewModel.TradeCostVisible = _tradeCostVisible;
        }

        protected override void SetupTexts()
        {
            base.SetupTexts();

            _tabsView.OrdinaryColor = ViewStyling.NeutralColor;
            _tabsView.HighlightedColor = ViewStyling.DefaultColor;
        }


        protected override void CreateViewsAndLayout(UIView contentContainer = null)
        {
            base.CreateViewsAndLayout(contentContainer);

            _tabsView = new CiFixedWidthTabView();

            // The bar is built from the trade-cost view model, then given rounded corners and a
            // soft downward shadow.
            _orderSummaryEstimationBar = OrderSummaryViewBuilder.Build(ViewModel.TradeCostViewModel, backgroundColour: ViewStyling.SecondaryBaseColor);
            _orderSummaryEstimationBar.Layer.CornerRadius = 10f;
            _orderSummaryEstimationBar.Layer.ShadowColor = UIColor.Black.CGColor;
            _orderSummaryEstimationBar.Layer.ShadowOffset = new CoreGraphics.CGSize(0, 4);
            _orderSummaryEstimationBar.Layer.ShadowRadius = 5;
            _orderSummaryEstimationBar.Layer.ShadowOpacity = 0.25f;

            // Turned off so shadows and overhanging views drawn past the root view's bounds are
            // not clipped.
            View.Layer.MasksToBounds = false;
            View.Add(_orderSummaryEstimationBar);

            // The bar starts collapsed at height 0; low priority lets required constraints win,
            // and the toggle later finds this constraint among the bar's own constraints to change
            // its constant.
            _tradeCostsEstimationBarHeightConstraint = _orderSummaryEstimationBar.HeightAnchor.ConstraintEqualTo(0);
            _tradeCostsEstimationBarHeightConstraint.Priority = (float)UILayoutPriority.DefaultLow;

            // Pushes the bar down by the progress line's width plus 5 points so it sits clear of
            // that line.
            _orderSummaryEstimationBar.TopAnchor.ConstraintEqualTo(View.TopAnchor, (nfloat)StandardProgressView.ProgressViewWidth.LineWidth + 5).Active = true;
            _orderSummaryEstimationBar.LeadingAnchor.ConstraintEqualTo(View.LeadingAnchor, 16).Active = true;
            _orderSummaryEstimationBar.TrailingAnchor.ConstraintEqualTo(View.TrailingAnchor, -16).Active = true;
            _tradeCostsEstimationBarHeightConstraint.Active = true;

            _mainButton = new CiButton(ButtonType.Primary);
            // Identifier and label are read on demand and switch with IsClient: clients see a Next
            // button, and others see add-to-basket.
            _mainButton.ImplicitAccessibilityIdentifier = () => ViewModel.IsClient ? "tradeTicketV2ControllerNextButton" : "tradeTicketV2ControllerSubmitButton";
            _mainButton.ImplicitAccessibilityLabel = () => ViewModel.IsClient ? Strings.NextTextV2 : Strings.AddToBasketText;

            _cancelButton = new CiButton(ButtonType.PrimaryRouding);
            _cancelButton.ImplicitAccessibilityIdentifier = () => "tradeTicketV2ControllerCancelButton";
            _cancelButton.ImplicitAccessibilityLabel = () => Strings.CancelText;

            _tryAgainButton = new CiButton(ButtonType.PrimaryRouding);
            _tryAgainButton.ImplicitAccessibilityIdentifier = () => "tradeTicketV2ControllerTryAgainButton";
            _tryAgainButton.ImplicitAccessibilityLabel = () => Strings.Transact_TryAgainButton;

            _tryCancelStack = new UIStackView(new[]{ _cancelButton, _tryAgainButton });
            _tryCancelStack.Axis = UILayoutConstraintAxis.Horizontal;
            _tryCancelStack.Spacing = 8;
            _tryCancelStack.Distribution = UIStackViewDistribution.FillEqually;

            View.Add(_mainButton);

            View.AddConstraints(_mainButton.AtLeftOf(View, 18f),
                                 _mainButton.AtRightOf(View, 18f),
                                 _mainButton.WithSameCenterX(View));

            // A low-priority 48-point height that keyboard handling deactivates and restores.
            _mainButtonHeightConstraint = _mainButton.HeightAnchor.ConstraintEqualTo(48);
            _mainButtonHeightConstraint.Priority = (float)UILayoutPriority.DefaultLow;
            _mainButtonHeightConstraint.Active = true;

            _mainButton.Positioning(View, _mainButton.AtBottomOf(_orderSummaryEstimationBar, 8));
            // Pins the button 24 points above the view's bottom; adding it to the view installs
            // it, which makes it active.
            _mainButtonBottomConstraint = _mainButton.BottomAnchor.ConstraintEqualTo(View.BottomAnchor, -24);
            View.AddConstraints(new[] {
                _mainButtonBottomConstraint
            });


            View.Add(_cancelButton);
            // Both buttons start fully transparent.
            _cancelButton.Alpha = 0;
            View.Add(_tryAgainButton);
            _tryAgainButton.Alpha = 0;
            View.Add(_tryCancelStack);

            // Make all three buttons the same height. The swapping between them is an animation between two different
            // button locations
            View.AddConstraints(_cancelButton.WithSameHeight(_mainButton),
                                 _tryAgainButton.WithSameHeight(_mainButton));
            // The pair sits 12 points above the main button, inset 16 points on each side.
            View.AddConstraints(_tryCancelStack.Above(_mainButton, 12), _tryCancelStack.AtLeftOf(View, 16), _tryCancelStack.AtRightOf(View, 16));

            if (ViewModel.IsClient)
            {
                _closeViewButton = new CiButton();
                _closeViewButton.ImplicitAccessibilityIdentifier = () => "closeViewButton";
                _closeViewButton.SetImage(UIImage.FromFile("ic_close_circle.png"), UIControlState.Normal);

                View.Add(_closeViewButton);

                View.AddConstraints(
                    _closeViewButton.Height().EqualTo(20),
                    _closeViewButton.Width().EqualTo(20));

                // Places the 20×20 close button 10 points above and 10 points right of the bar's
                // top-right corner, so it overhangs that corner.
                View.AddConstraints(_closeViewButton.WithSameTop(_orderSummaryEstimationBar).Minus(10),
                                     _closeViewButton.WithSameRight(_orderSummaryEstimationBar).Plus(10));

                _closeViewButton.Layer.MasksToBounds = false;
                _closeViewButton.Layer.CornerRadius = 12;
                _closeViewButton.Layer.ShadowColor = UIColor.Black.CGColor;
                _closeViewButton.Layer.ShadowOffset = new CoreGraphics.CGSize(0, 0);
                _closeViewButton.Layer.ShadowRadius = 3;
                _closeViewButton.Layer.ShadowOpacity = 0.75f;
            }
            else
            {
                // Non-clients get a disclaimer in the error colour instead, matched in width and
                // centre to the main button and placed 16 points above the try/cancel pair.
                _disclaimerView = new Controls.Base.DisclaimerView(ViewStyling.ErrorColor,
                                                                        ViewStyling.BackgroundColourDark,
                                                                        UIImage.FromBundle("disclaimer_icon"));
                var constraints = new[]
                {
                    _disclaimerView.WithSameWidth(_mainButton),
                    _disclaimerView.WithSameCenterX(_mainButton)
                };
                EmbeddedContainerView.PlaceAbove(_disclaimerView, _tryCancelStack, ref _tryAgainDisclaimerSpacing, 16, constraints);
            }

            _tabsView.SetShadow();

            // Tabs hang 12 points below the bar and span the embedded container's width.
            EmbeddedContainerView.PlaceBelow(_tabsView, _orderSummaryEstimationBar, ref _tabViewTopMarginConstraint, 12,
                _tabsView.AtLeftOf(EmbeddedContainerView), _tabsView.AtRightOf(EmbeddedContainerView));

            // Defers the first bar sync until the current setup pass has ended; ContinueWith runs
            // off the main thread, so the UIKit work goes back through InvokeOnMainThread.
            Task.Delay(1).ContinueWith(_ => InvokeOnMainThread(() => ToggleTradeCostsBarVisibility(false)));
        }

        protected override void OnKeyboardShown(object sender, KeyboardToggleEventArgs e)
        {
            // With the keyboard up, the fixed height is dropped and the button rests 24 points
            // above the bottom edge.
            if (_mainButtonHeightConstraint.Active)
                _mainButtonHeightConstraint.Active = false;

            if (!_mainButtonBottomConstraint.Active)
                _mainButtonBottomConstraint.Active = true;
        }

        protected override void OnKeyboardHidden(object sender, KeyboardToggleEventArgs e)
        {
            // With the keyboard hidden, the 48-point height returns and the bottom pin is
            // released.
            if (!_mainButtonHeightConstraint.Active)
                _mainButtonHeightConstraint.Active = true;

            if (_mainButtonBottomConstraint.Active)
                _mainButtonBottomConstraint.Active = false;
        }

        private void UpdateTabsInteractive(bool interactionEnabled)
        {
            // Repeated requests for the state already applied do nothing.
            if (interactionEnabled == _isTabsInteractionEnabled)
                return;

            // Runs a 1-second linear animation; disabled tabs shrink to a 0.95 scale at 0.75
            // alpha, and enabled tabs return to 1.
            UIViewPropertyAnimator.CreateRunningPropertyAnimator(1, 0, UIViewAnimationOptions.CurveLinear, () =>
            {
                _tabsView.TransformX(interactionEnabled ? 1f : 0.95f, 10f);
                _tabsView.Alpha = interactionEnabled ? 1f : 0.75f;

            }, completion: _ =>
            {
                // The flag and touch handling change only after the animation ends, so until then
                // a repeated request for the same new state is not filtered out.
                _isTabsInteractionEnabled = interactionEnabled;
                // Returns without touching the tabs view if the field is null when the animation
                // finishes.
                if (this._tabsView == null)
                    return;
                this._tabsView.TranslatesAutoresizingMaskIntoConstraints = false;
                this._tabsView.UserInteractionEnabled = _isTabsInteractionEnabled;
            });
        }

        protected override void Bind(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<MvvmCross.Binding.BindingContext.IMvxBindingContextOwner, TradeTicketV2ViewModel> set)
        {
            base.Bind(set);

            set.Bind(_tabsView)
               .For(a => a.ItemSource)
               .To(vm => vm.TabItems);

            // Clients bind the cancel and try-again commands plus the close tap; others bind the
            // buttons' Hidden and the disclaimer instead.
            if (ViewModel.IsClient)
            {
                set.Bind(_cancelButton)
                    .For(a => a.BindCommand())
                    .To(vm => vm.CancelDeferredOrderCommand);
                set.Bind(_tryAgainButton)
                    .For(a => a.BindCommand())
                    .To(vm => vm.SubmitDeferredOrderAttemptCommand);

                set.Bind(Disposables, _closeViewButton)
                   .For(v => v.BindTap())
                   .To(vm => vm.CloseViewCommand);
            }
            else
            {
                set.Bind(_tryAgainButton).For(a => a.Hidden).To(vm => vm.HideButtons);
                set.Bind(_cancelButton).For(a => a.Hidden).To(vm => vm.HideButtons);

                set.Bind(Disposables, _disclaimerView)
                    .For(a => a.Visible).To(vm => vm.ShowDisclaimer);

                // Copies the current ErrorDisclaimer into the view at once, before the text
                // binding below is added.
                AssignOneTimeValues();

                set.Bind(_disclaimerView)
                    .For(a => a.Text)
                    .To(vm => vm.ErrorDisclaimer);
            }

            // The main button submits the deferred order for every user.
            set.Bind(Disposables, _mainButton)
                .For(v => v.BindTap())
                .To(vm => vm.SubmitDeferredOrderCommand);

            // Binds by property name, because these setters call methods instead of storing
            // values.
            set.Bind(this)
               .For(nameof(IsTabsInteractionEnabled))
               .To(vm => vm.EnableScrolling);

            set.Bind(this)
                .For(nameof(TradeCostVisible))
                .To(vm => vm.TradeCostVisible);
        }

        private void AssignOneTimeValues()
        {
            _disclaimerView.Text = ViewModel.ErrorDisclaimer;
        }


        private void RefreshViewInteractionOnRequested(object sender, EventArgs e)
        {
            // Deferred and then sent to the main thread, as at the end of CreateViewsAndLayout.
            Task.Delay(1).ContinueWith(_ => InvokeOnMainThread(() =>
            {
                // Drops animations still running on the root view's layer before the bar is
                // toggled again.
                View.Layer.RemoveAllAnimations();
                ToggleTradeCostsBarVisibility();
            }));
        }

        private void ToggleTradeCostsBarVisibility(bool animate = true)
        {
            if (_tradeCostsEstimationBarAnimator != null && _tradeCostsEstimationBarAnimator.State == UIViewAnimatingState.Inactive)
            {
                // If the animator has been paused and cancelled down the below code will never fire as the animator is held
                _tradeCostsEstimationBarAnimator = null;
            }

            if (_tradeCostsEstimationBarAnimator != null && _tradeCostsEstimationBarAnimator.State != UIViewAnimatingState.Inactive)
            {
                // Stopping without finishing leaves the animator stopped, which UIKit requires
                // before FinishAnimation; finishing at End jumps to the final state and runs the
                // completion, which writes the state back to the view model.
                _tradeCostsEstimationBarAnimator?.StopAnimation(false);
                _tradeCostsEstimationBarAnimator?.FinishAnimation(UIViewAnimatingPosition.End);
                _tradeCostsEstimationBarAnimator = null;
            }

            // Repairs Hidden when it disagrees with the applied state; for example, an applied
            // true with Hidden true sets Hidden to false.
            if (_tradeCostVisible == ViewModel.TradeCostVisible && _orderSummaryEstimationBar.Hidden == _tradeCostVisible)
            {
                _orderSummaryEstimationBar.Hidden = !_tradeCostVisible;
            }

            if (_tradeCostVisible == ViewModel.TradeCostVisible)
            {
                return;
            }
            // Adopts the new target from the view model.
            _tradeCostVisible = ViewModel.TradeCostVisible;

            // Unhides the bar before animating so an opening fade-in can be seen.
            if (_tradeCostVisible)
            {
                _orderSummaryEstimationBar.Hidden = false;
            }

            var alpha = !_tradeCostVisible ? 0 : 1f;

            // Both branches pick the same equal-height constraints; the bar's height is driven
            // to ContentHeight when opening and to zero when closing.
            var contentConstraints = _tradeCostVisible ? _orderSummaryEstimationBar.Constraints.Where(a => a.FirstAttribute == NSLayoutAttribute.Height && a.Relation == NSLayoutRelation.Equal).ToArray()
                : _orderSummaryEstimationBar.Constraints.Where(a => a.FirstAttribute == NSLayoutAttribute.Height && a.Relation == NSLayoutRelation.Equal).ToArray();
            // Opening also collects the root view's height constraints; closing collects the root
            // view's bottom constraints tied to the bar; archived constraints are excluded in both
            // cases.
            var backgroundConstraints = _tradeCostVisible ? View.Constraints.Where(x => x.FirstItem == View && x.FirstAttribute == NSLayoutAttribute.Height && x.ShouldBeArchived == false).ToArray()
                : View.Constraints.Where(x => x.SecondItem == _orderSummaryEstimationBar && x.FirstAttribute == NSLayoutAttribute.Bottom && x.ShouldBeArchived == false).ToArray();

            var constraints = ImmutableArray.CreateBuilder<NSLayoutConstraint>();
            constraints.AddRange(contentConstraints);
            constraints.AddRange(backgroundConstraints);
            // A 0.2-second ease-out animation; for example, opening fades alpha 0 to 1 and sets
            // each collected height constant from 0 to 570 before laying out.
            _tradeCostsEstimationBarAnimator = UIViewPropertyAnimator.CreateRunningPropertyAnimator(0.2, 0, UIViewAnimationOptions.CurveEaseOut,
                () =>
                {
                    _orderSummaryEstimationBar.Alpha = alpha;

                    // The height change and layout are skipped when the bar has no equal-height
                    // constraint.
                    if (contentConstraints.Length >= 1)
                    {
                        contentConstraints.ForEach(a => a.Constant = _tradeCostVisible ? ContentHeight : 0);

                        constraints.ToArray().AnimateWithTransitionAndLayout();

                        View.LayoutIfNeeded();
                    }

                    _orderSummaryEstimationBar.Hidden = !_tradeCostVisible;
                },
                (d) =>
                {
                    // The completion stores the applied state in the view model, so both sides
                    // agree once the animation has finished or been cut short.
                    ViewModel.TradeCostVisible = _tradeCostVisible;
                });
        }

        private async void ShowSpotlightInteractionOnRequested(object sender, EventArgs e)
        {
            // Waits 100 ms before showing the spotlight for the current interaction.
            await Task.Delay(100);
            this.ShowSpotlight(_showSpotlightInteraction);
        }
    }
}
