/*
 * Shows a fullscreen price chart with a mini trade ticket, embedded as a child controller, that is
 * laid out open only in portrait while the ticket is flagged open. ViewDidLoad locks the parent's
 * orientation and starts a foreground observer. Removal from the parent
 * (DidMoveToParentViewController with null) unlocks that same parent and disposes the observer,
 * which is recreated if the controller is added again. BeforeBinding embeds the ticket view in its
 * container, and Bind wires the chart, statistics and background views to the view model. Each
 * layout pass with a changed status-bar orientation switches two competing constraints by priority
 * and shows or continues the spotlight.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.Presentation.Data.ViewModelParameters.OffersMovement;
using FenvaRex.Mobile.Core.Services.Preferences;
using FenvaRex.Mobile.Core.ViewModels.Charts;
using FenvaRex.Mobile.iOS.Base.Presentation;
using FenvaRex.Mobile.iOS.Services.Interfaces.Mvx;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.UILibrary.Charting;
using FenvaRex.Mobile.iOS.ViewControllers.Base;
using FenvaRex.Mobile.iOS.ViewControllers.MainScreen.Watchlist;
using FenvaRex.Mobile.Libs.Miscellaneous.UI.Chart;
using FenvaRex.Mobile.Shared.Abstractions.Attributes;
using FenvaRex.Mobile.Shared.Abstractions.Presentation.Data.ViewModelParameters.Watchlist;
using FenvaRex.Mobile.Shared.Abstractions.Services.Localization;
using FenvaRex.Mobile.Shared.Abstractions.Services.Localytics;
using FenvaRex.Mobile.Shared.Abstractions.Services.Messaging;
using FenvaRex.Mobile.Shared.Infrastructure.Utilities;
using FenvaRex.SharedXamarinShared.Presentation.Data.ViewModelParameters;
using FenvaRex.SharedXamarinShared.Presentation.Data.ViewModelParameters.Watchlist;
using Foundation;
using MvvmCross;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Plugin.Messenger;
using MvvmCross.Platforms.Ios.Presenters.Attributes;
using UIKit;
using SOLRIRO.Charts.Contract;

namespace FenvaRex.Mobile.iOS.ViewControllers.FullscreenChart
{
    /// <summary>
    /// The orientation lock taken in ViewDidLoad is released only in DidMoveToParentViewController
    /// with a null parent.
    /// </summary>
    [MvxChildPresentation]
    [Register(nameof(FullscreenChartViewController))]
    [SuppressMessage("ReSharper", "RedundantOverridenMember")]
    public class FullscreenChartViewController : DetailViewControllerBase<FullscreenChartViewModel>
    {
        [Outlet]
        private UIView BackgroundView { get; set; }
        [Outlet]
        private CiExtendedChartView FullscreenChartView { get; set; }
        [Outlet]
        private UIView MiniTradeTicketContainer { get; set; }
        [Outlet]
        private NSLayoutConstraint MiniTradeTicketOpenConstraint { get; set; }
        [Outlet]
        private NSLayoutConstraint MiniTradeTicketClosedConstraint { get; set; }

        /// <summary>
        /// Created once in BeforeBinding and reused if binding runs again.
        /// </summary>
        private MiniTradeTicketViewController _tradeViewController;

        private UIBarButtonItem _settingsButton;
        /// <summary>
        /// Read together with the orientation in UpdateMiniTradeTicketView, so the ticket is laid
        /// out open only when this is true and the interface is portrait.
        /// </summary>
        private bool _isMiniTradeTicketOpen;

        /// <summary>
        /// Unknown means no layout pass has run yet; ViewWillLayoutSubviews treats that case
        /// separately and otherwise skips passes whose orientation hasn't changed.
        /// </summary>
        private UIInterfaceOrientation _lastOrientation = UIInterfaceOrientation.Unknown;

        /// <summary>
        /// Set in ViewDidAppear and cleared when the controller is added to a parent again, so the
        /// keyboard reset on removal is published only after the screen was actually shown.
        /// </summary>
        private bool _viewDidAppear;

        /// <summary>
        /// Created lazily with ?? in both ViewDidLoad and DidMoveToParentViewController, so at most
        /// one subscription exists at a time.
        /// </summary>
        private NSObject _foregroundObserver;

        /// <summary>
        /// Remembers which parent received LockOrientation so that exactly that parent is unlocked
        /// later.
        /// </summary>
        private IParentController _orientationLockParent;

        public override bool HidesBottomBarWhenPushed => false;

        public bool IsMiniTradeTicketOpen
        {
            set
            {
                // Setting the current value again leaves the constraints untouched. A new value
                // goes straight to the constraint priorities without checking the orientation; the
                // orientation is applied only by UpdateMiniTradeTicketView.
                if (_isMiniTradeTicketOpen != value)
                {
                    _isMiniTradeTicketOpen = value;
                    UpdateMiniTradeTicketConstraints(value);
                }
            }
        }

        protected override bool ShouldBindNavigationBarUnderline => true;

        public override void LoadView()
        {
            // The root view is built in code, sized to the main screen, with a clear background.
            View = new UIView(UIScreen.MainScreen.Bounds)
            {
                BackgroundColor = UIColor.Clear
            };
        }

        public override void ViewDidLoad()
        {
            base.ViewDidLoad();
            SetNavigationItemViews();
            View.BackgroundColor = UIColor.Clear;
            // Hidden without animation; the right bar button set just before is the only item this
            // method places in the navigation bar.
            NavigationItem.SetHidesBackButton(true, false);

            _foregroundObserver = _foregroundObserver ?? UIApplication.Notifications.ObserveWillEnterForeground(OnAppEnteredForeground);

            // Prefers the navigation controller and falls back to the direct parent. If neither
            // implements IParentController, no lock is taken and removal has nothing to unlock.
            var parent = (NavigationController as IParentController) ?? ParentViewController as IParentController;
            if (parent != null)
            {
                parent.LockOrientation();
                _orientationLockParent = parent;
            }
        }

        public override void DidMoveToParentViewController(UIViewController parent)
        {
            base.DidMoveToParentViewController(parent);

            if (parent == null)
            {
                // The field is cleared before unlocking, so a second removal finds null and
                // doesn't unlock again.
                var parentController = _orientationLockParent;
                _orientationLockParent = null;
                {
                    parentController?.UnlockOrientation();
                }

                // Disposing stops foreground callbacks once the controller has left its parent.
                _foregroundObserver?.Dispose();
                _foregroundObserver = null;

                if (_viewDidAppear)
                {
                    // Return to normal (soft) keyboard on 'back'
                    Messenger.Publish(new SoftKeyboardStateMessage(this, SoftKeyboardType.PriceOfferTicket, false));
                }
            }
            else
            {
                // Removal disposed the observer, so being added again needs a new one; the flag
                // resets so the keyboard message waits for the next appearance.
                _viewDidAppear = false;
                _foregroundObserver = _foregroundObserver ?? UIApplication.Notifications.ObserveWillEnterForeground(OnAppEnteredForeground);
            }
        }

        public override void ViewWillAppear(bool animated)
        {
            base.ViewWillAppear(animated);
            // Registration lasts only while the view is on screen; ViewWillDisappear removes it
            // before calling the base method.
            AppEnterBackgroundObserver.AddObject(this);
        }

        public override void ViewWillDisappear(bool animated)
        {
            AppEnterBackgroundObserver.RemoveObject();
            base.ViewWillDisappear(animated);
        }

        public override void ViewDidAppear(bool animated)
        {
            base.ViewDidAppear(animated);
            _viewDidAppear = true;
            // Switches to the price-offer keyboard while visible; ViewDidDisappear and removal
            // publish false to switch it back.
            Messenger.Publish(new SoftKeyboardStateMessage(this, SoftKeyboardType.PriceOfferTicket, true));

            // Uses the physical device orientation, so face-up, face-down and portrait all skip
            // the spotlight here, as does a null or empty watchlist.
            if (ViewModel.OriginalWatchlistDetails != null &&
                ViewModel.OriginalWatchlistDetails.Count != 0 &&
                (UIDevice.CurrentDevice.Orientation == UIDeviceOrientation.LandscapeLeft ||
                UIDevice.CurrentDevice.Orientation == UIDeviceOrientation.LandscapeRight))
            {
                ShowSpotlightIfNeeded();
            }
        }

        /// <summary>
        /// When the controller is leaving for good, this tears the view down. Afterwards all
        /// subviews are removed and the outlets are null,
        /// so nothing may touch them until the view is rebuilt.
        /// </summary>
        public override void ViewDidDisappear(bool animated)
        {
            base.ViewDidDisappear(animated);
            Messenger.Publish(new SoftKeyboardStateMessage(this, SoftKeyboardType.PriceOfferTicket, false));
            // Plain disappearance, such as another screen being pushed on top, keeps the view
            // intact; only leaving for good tears it down.
            if (IsMovingFromParentViewController || IsBeingDismissed)
            {
                View.Subviews.ToList().ForEach(v => v.RemoveFromSuperview());
                // Ending editing with force makes any remaining first responder resign even if it
                // refuses.
                View.EndEditing(true);

                ReleaseDesignerOutlets();
            }
        }

        /// <summary>
        /// Being async void, the method returns to UIKit at the first await, so the first-pass
        /// update runs after this layout pass has finished.
        /// </summary>
        public override async void ViewWillLayoutSubviews()
        {
            base.ViewWillLayoutSubviews();
            var interfaceOrientation = UIApplication.SharedApplication.StatusBarOrientation;
            // Compares status-bar orientations, so layout passes caused by anything other than
            // rotation return here.
            if (_lastOrientation == interfaceOrientation)
            {
                return;
            }

            if (_lastOrientation == UIInterfaceOrientation.Unknown)
            {
                // NOTE: before, the first rotation was triggering the constraint calls even though nothing changed.
                // Now, we track if we dont know what the last orientation was. If not, we just set it to the
                // current orientation and fit the correct constraints without orientation change animation.

                _lastOrientation = interfaceOrientation;
                // The ticket update waits 50 ms and then applies the constraints without
                // animation.
                await Task.Delay(50);
                UpdateMiniTradeTicketView(_lastOrientation, false);
                ShowSpotlightIfNeeded();
            }
            else
            {
                _lastOrientation = interfaceOrientation;
                // A real rotation, for example portrait to landscape-left, animates the ticket
                // closed or open over 0.25 s.
                UpdateMiniTradeTicketView(interfaceOrientation, true);
                ShowSpotlightIfNeeded();
            }
        }

        public override void WillAnimateRotation(UIInterfaceOrientation toInterfaceOrientation, double duration)
        {
            base.WillAnimateRotation(toInterfaceOrientation, duration);
            // The chart receives the value of CurrentInterfaceOrientation() rather than the
            // toInterfaceOrientation argument.
            FullscreenChartView.LineChartView.WillAnimateRotation(UIApplication.SharedApplication.CurrentInterfaceOrientation());
        }

        protected override void Bind(MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, FullscreenChartViewModel> set)
        {
            base.Bind(set);

            // Handed over once as a value, not through a binding.
            FullscreenChartView.SetControlButtonsSource(ViewModel.ControlButtons);

            set.Bind(FullscreenChartView.LineChartView)
                .For(v => v.ChartPeriod)
                .To(vm => vm.DefaultChartPeriod);

            set.Bind(FullscreenChartView.LineChartView).For(v => v.BindableDataSource)
                .To(vm => vm.PriceHistoryChartData);

            set.Bind(FullscreenChartView.LineChartView)
                .For(v => v.IsLoading)
                .To(vm => vm.IsLoading);

            set.Bind(FullscreenChartView.LineChartView).For(v => v.ThemeKey)
                .To(vm => vm.ThemeService.ThemeKey);

            // Bound by property name with a converter resolved from the IoC container at bind
            // time, turning the theme key into a color.
            set.Bind(BackgroundView).For("BackgroundColor")
                .To(vm => vm.ThemeService.ThemeKey)
                .WithConversion(Mvx.Resolve<IUIThemeToUiColorValueConverter>());

            set.Bind(FullscreenChartView.PerformanceStatisticsView)
                .For(v => v.PerformanceMarketStatistics).To(vm => vm.MarketInformation.PerformanceStatistics);

            set.Bind(FullscreenChartView.PerformanceStatisticsView)
                .For(v => v.ThemeKey).To(vm => vm.ThemeService.ThemeKey);

            set.Bind(FullscreenChartView).For(v => v.IntervalSelectedCommand).To(vm => vm.IntervalChangedCommand);
        }

        protected override void BeforeBinding()
        {
            base.BeforeBinding();

            // Reuses an existing child controller, but adding it as a child, adding its view and
            // attaching the constraints run on every call.
            _tradeViewController = _tradeViewController ?? (_tradeViewController = CreateViewControllerFor<MiniTradeTicketViewModel, MiniTradeTicketViewController>());
            AddChildViewController(_tradeViewController);
            _tradeViewController.View.TranslatesAutoresizingMaskIntoConstraints = false;
            _tradeViewController.View.ClipsToBounds = true;
            MiniTradeTicketContainer.AddSubview(_tradeViewController.View);

            // Pins all four edges, so the ticket view always fills the container and the
            // container's constraints alone decide how much of it shows.
            AttachConstraintsToChildControllerView(_tradeViewController);

            // Sets the starting state without animation from the current status-bar orientation.
            UpdateMiniTradeTicketView(UIApplication.SharedApplication.StatusBarOrientation, false);
        }

        private void SetNavigationItemViews()
        {
            // INavigationService is resolved when the button is tapped, and the view model's
            // MarketInformation is read at that moment.
            _settingsButton = Theme.CreateNavButton(
                () => Mvx.Resolve<INavigationService>().PresentFloatSettingsView(ViewModel.MarketInformation));

            NavigationItem.RightBarButtonItem = _settingsButton;
        }

        private void AttachConstraintsToChildControllerView(UIViewController viewController)
        {
            viewController.View
                .AddDynamicConstraint(v => v.TopAnchor.ConstraintEqualTo(MiniTradeTicketContainer.TopAnchor));
            viewController.View
                .AddDynamicConstraint(v => v.BottomAnchor.ConstraintEqualTo(MiniTradeTicketContainer.BottomAnchor));
            viewController.View
                .AddDynamicConstraint(v => v.LeadingAnchor.ConstraintEqualTo(MiniTradeTicketContainer.LeadingAnchor));
            viewController.View
                .AddDynamicConstraint(v => v.TrailingAnchor.ConstraintEqualTo(MiniTradeTicketContainer.TrailingAnchor));
        }

        private void UpdateMiniTradeTicketView(UIInterfaceOrientation interfaceOrientation, bool animated)
        {
            // Portrait with the ticket open gives true; landscape with the ticket open gives
            // false, so the ticket is laid out closed and the navigation bar stays visible.
            var showMiniTradeTicket = OptionCallbackConstants.IsMobileOrientationPortrait(interfaceOrientation) && _isMiniTradeTicketOpen;
            if (showMiniTradeTicket)
            {
                // The container is laid out before the constraint change so an animation starts
                // from its current frame. The navigation bar is hidden before the ticket opens and
                // shown again only after it closes.
                MiniTradeTicketContainer.LayoutIfNeeded();
                NavigationBar.Hidden = true;
            }
            if (animated)
            {
                // Calling LayoutIfNeeded inside the block is what turns the priority change into
                // an animated frame change.
                UIView.Animate(0.25, () =>
                {
                    UpdateMiniTradeTicketConstraints(showMiniTradeTicket);
                    View.LayoutIfNeeded();
                });
            }
            else
            {
                UpdateMiniTradeTicketConstraints(showMiniTradeTicket);
            }
            if (!showMiniTradeTicket)
            {
                NavigationBar.Hidden = false;
            }
        }

        private void UpdateMiniTradeTicketConstraints(bool showMiniTradeTicket)
        {
            // Both constraints stay installed and the higher priority wins: open 850 beats closed
            // 750, closed 950 beats open 250. All values are below required (1000), so neither
            // conflict raises an error.
            if (showMiniTradeTicket)
            {
                MiniTradeTicketClosedConstraint.Priority = 750;
                MiniTradeTicketOpenConstraint.Priority = 850;
            }
            else
            {
                MiniTradeTicketClosedConstraint.Priority = 950;
                MiniTradeTicketOpenConstraint.Priority = 250;
            }
        }

        private void OnAppEnteredForeground(object sender, EventArgs e)
        {
            // The static flag on SpotlightService decides, while the call goes to the
            // ISpotlightService instance from the container.
            if (SpotlightService.IsRequiredToEndSpotlight)
            {
                var spotlightService = Mvx.Resolve<ISpotlightService>();
                spotlightService.EndSpotlight();
            }
        }

        private void ShowSpotlightIfNeeded()
        {
            var spotlightService = Mvx.Resolve<ISpotlightService>();
            // A pending spotlight is continued. Otherwise one is queued under this controller's
            // name, targeting the chart view with an empty rectangle, and its callback starts the
            // spotlight.
            if (SpotlightService.IsRequiredToEndSpotlight)
            {
                spotlightService.ContinueSpotlight();
            }
            else
            {
                spotlightService.ShowSpotlight(
                    new SpotlightQueueItem(nameof(FullscreenChartViewController), FullscreenChartView, RectangleF.Empty, () => Mvx.Resolve<ISpotlightService>().StartSpotlight()));
            }
        }

        /// <summary>
        /// Each outlet is disposed and set to null, and the null checks make a second call do
        /// nothing. The child ticket controller held in _tradeViewController isn't released here.
        /// </summary>
        private void ReleaseDesignerOutlets()
        {
            if (FullscreenChartView != null)
            {
                FullscreenChartView.Dispose();
                FullscreenChartView = null;
            }
            if (MiniTradeTicketOpenConstraint != null)
            {
                MiniTradeTicketOpenConstraint.Dispose();
                MiniTradeTicketOpenConstraint = null;
            }
            if (MiniTradeTicketClosedConstraint != null)
            {
                MiniTradeTicketClosedConstraint.Dispose();
                MiniTradeTicketClosedConstraint = null;
            }
            if (MiniTradeTicketContainer != null)
            {
                MiniTradeTicketContainer.Dispose();
                MiniTradeTicketContainer = null;
            }
            if (BackgroundView != null)
            {
                BackgroundView.Dispose();
                BackgroundView = null;
            }
        }
    }
}
