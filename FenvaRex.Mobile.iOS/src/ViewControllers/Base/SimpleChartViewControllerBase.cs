using FenvaRex.Mobile.Core;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Logging;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.Charts.Interfaces;
using FenvaRex.Mobile.iOS.Common;
using FenvaRex.Mobile.iOS.Services.Keyboard;
using FenvaRex.Mobile.iOS.UI.Extensions;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.Views;
using FenvaRex.Mobile.Libs.Miscellaneous.Logging;
using FenvaRex.Mobile.Libs.Miscellaneous.Themes;
using FenvaRex.Mobile.Shared.Abstractions.Localization;
using FenvaRex.Mobile.Shared.Abstractions.Logging;
using Foundation;
using MvvmCross;
using MvvmCross.Binding.BindingContext;
using MvvmCross.IoC;
using UIKit;
using SOLRIRO.ModularisationBucket.Services;
using static FenvaRex.Mobile.Core.AppConstants.Common;
using static FenvaRex.Mobile.Core.AppConstants.Views;
using static FenvaRex.Mobile.iOS.UI.Extensions.UiViewExtensions;

namespace FenvaRex.Mobile.iOS.ViewControllers.Base
{
    /// <summary>
    /// Base for screens with a price chart that can be toggled above a bottom bar holding the chart
    /// button. The view model supplies the chart's open price and range and the paging data
    /// command.
    /// </summary>
    public abstract class SimpleChartViewControllerBase<TViewModel> : ViewControllerBase<TViewModel> where TViewModel : ViewModelBase, IChartContainerViewModelBase
    {
        /// <summary>
        /// Fraction of the controller's view height the chart takes when shown; 0.38 on an 800pt
        /// tall view gives a 304pt chart.
        /// </summary>
        private const float ChartPercentHeight = 0.38f;

        /// <summary>
        /// The chart button.
        /// </summary>
        protected CiButton ToggleChartButton;

        /// <summary>
        /// The keyboard hide and show detector.
        /// </summary>
        private IKeyboardStateChangedDetector _keyboardStateChangedDetector;

        /// <summary>
        /// The chart instance.
        /// </summary>
        private CiSimpleChartView _chart;

        /// <summary>
        /// A value indicating whether the chart is visible (true) or not (false).
        /// </summary>
        private bool _chartIsVisible;

        /// <summary>
        /// Constraint to make the chart container 0px tall.
        /// </summary>
        private NSLayoutConstraint _chartContainerHiddenConstraint;

        /// <summary>
        /// Constraint to make the chart container 38% of the screen height.
        /// </summary>
        private NSLayoutConstraint _chartContainerVisibleConstraint;

        /// <summary>
        /// The animator to use when animating charts height.
        /// </summary>
        private UIViewPropertyAnimator _chartAnimator;

        /// <summary>
        /// A value indicating whether the chart was visible when the keyboard was shown (true) or not (false).
        /// </summary>
        private bool _chartWasVisible;

        /// <summary>
        /// Constraint for the bottom container.
        /// </summary>
        private NSLayoutConstraint _bottomContainerBottomConstraint;

        /// <summary>
        /// A value indicating whether the chart has been set-up before.
        /// </summary>
        private bool _chartIsInitialized;

        /// <summary>
        /// A value indicating whether the chart setup timer has been scheduled.
        /// </summary>
        private bool _chartTimerScheduled;

        /// <summary>
        /// A value indicating whether the view is currently on screen.
        /// </summary>
        private bool _viewIsShown;

        protected SimpleChartViewControllerBase() : base()
        {
        }

        /// <summary>
        /// Setting this also updates the button tint and swaps the height constraints, then lays
        /// out animated, so it must not be set before the chart and button exist.
        /// </summary>
        public bool ChartIsVisible
        {
            set
            {
                _chartIsVisible = value;
                AnimateChartVisibility();
            }
        }

        /// <summary>
        /// Gets the container for the chart and button at the bottom.
        /// </summary>
        protected UIView BottomContainer { get; private set; }

        /// <summary>
        /// Gets the container holding everything but the error banner.
        /// </summary>
        protected UIView ContentContainer { get; private set; }

        /// <summary>
        /// Gets the stack view that hosts the content container, any banners and keyboard behind.
        /// </summary>
        protected UIStackView OverBottomContainer { get; private set; }

        protected CiBanner ErrorBanner { get; private set; }

        public override void ViewWillAppear(bool animated)
        {
            base.ViewWillAppear(animated);

            // Repeats the tint and constraint state before the view shows so the screen appears in
            // its last state without waiting for an animation.
            ToggleChartButton.TintColor = _chartIsVisible
                ? MvxIoCProvider.Instance.Resolve<IColorThemeService>().Colours.TangerineColour
                : MvxIoCProvider.Instance.Resolve<IColorThemeService>().Colours.IconTertiaryColour;

            // Hidden and visible constraints pin the same height anchor, so exactly one may be
            // active at a time or layout conflicts.
            _chartContainerHiddenConstraint.Active = !_chartIsVisible;
            _chartContainerVisibleConstraint.Active = _chartIsVisible;
        }

        public override void ViewDidAppear(bool animated)
        {
            base.ViewDidAppear(animated);
            _viewIsShown = true;

            // The first appearance defers setup behind a timer; later appearances restore the
            // constraint state and keyboard monitoring.
            if (!_chartIsInitialized && !_chartTimerScheduled)
            {
                try
                {
                    // The toggle handler and keyboard monitoring are attached only once the timer
                    // fires, so the button does nothing before that. Any exception from scheduling
                    // is swallowed and leaves the chart uninitialised, so the next appearance
                    // tries again.
                    MvxIoCProvider.Instance.Resolve<IDeviceTimerService>().StartTimer((long)ChartsDelay, () =>
                    {
                        ViewModel.PreparePagingData.Execute();
                        // Registered once, because _chartIsInitialized stops this block from
                        // running again.
                        ToggleChartButton.AddTarget((sender, e) => ChartIsVisible = !_chartIsVisible, UIControlEvent.TouchUpInside);
                
                        _chartIsInitialized = true;

                        if (_viewIsShown && UIDevice.CurrentDevice.CheckSystemVersion(9, 0))
                        {      
                            StartKeyboardMonitoring();
                        }
                    });
                    _chartTimerScheduled = true;
                }
                catch
                {
                }
            }
            else
            {
                UpdateChartVisibility();
                if (_chartIsInitialized && UIDevice.CurrentDevice.CheckSystemVersion(9, 0))
                {
                    StartKeyboardMonitoring();
                }
            }

            // Runs on every appearance, including the first, before the timer callback has fired.
            AnimateChartVisibility();
        }

        public override void ViewWillDisappear(bool animated)
        {
            base.ViewWillDisappear(animated);

            // Stops keyboard events while the screen is off-screen.
            _viewIsShown = false;
            _keyboardStateChangedDetector?.Dispose();
            _keyboardStateChangedDetector = null;
        }

        protected override void BeforeBinding()
        {
            base.BeforeBinding();

            // The stack holds the error banner above the content container. Its bottom constraint
            // is kept so the stack can be lifted above the keyboard.
            OverBottomContainer = new UIStackView()
            {
                Axis = UILayoutConstraintAxis.Vertical
            };
            View.Add(OverBottomContainer);
            OverBottomContainer.TranslatesAutoresizingMaskIntoConstraints = false;
            OverBottomContainer.LeadingAnchor.ConstraintEqualTo(View.LeadingAnchor).Active = true;
            OverBottomContainer.TrailingAnchor.ConstraintEqualTo(View.TrailingAnchor).Active = true;
            _bottomContainerBottomConstraint = OverBottomContainer.BottomAnchor.ConstraintEqualTo(View.BottomAnchor);
            _bottomContainerBottomConstraint.Active = true;

            ErrorBanner = new CiBanner();
            // Starts hidden, so a stack view gives it no space until it is shown.
            ErrorBanner.Hidden = true;
            OverBottomContainer.AddArrangedSubview(ErrorBanner);

            ContentContainer = new UIView();
            OverBottomContainer.AddArrangedSubview(ContentContainer);

            BottomContainer = new UIView();
            BottomContainer.BackgroundColor = MvxIoCProvider.Instance.Resolve<IColorThemeService>()
                .Colours.BackTertiaryColour;
            ContentContainer.AddSubview(BottomContainer);
            BottomContainer.TranslatesAutoresizingMaskIntoConstraints = false;
            // Pinned to the safe area so the button sits above the home indicator.
            BottomContainer.BottomAnchor.ConstraintEqualTo(ContentContainer.SafeAreaLayoutGuide.BottomAnchor).Active =
                true;
            BottomContainer.LeadingAnchor.ConstraintEqualTo(ContentContainer.LeadingAnchor).Active = true;
            BottomContainer.TrailingAnchor.ConstraintEqualTo(ContentContainer.TrailingAnchor).Active = true;

            ToggleChartButton = new CiButton(CiButton.ButtonType.Tertiary, CiButton.ButtonSize.Default);
            ToggleChartButton.SetBackgroundImage(UIImage.FromBundle("Images/chart.png"), UIControlState.Normal);
            BottomContainer.AddSubview(ToggleChartButton);
            ToggleChartButton.TranslatesAutoresizingMaskIntoConstraints = false;
            ToggleChartButton.TopAnchor.ConstraintEqualTo(BottomContainer.TopAnchor).Active = true;
            ToggleChartButton.TrailingAnchor.ConstraintEqualTo(BottomContainer.TrailingAnchor,
                TinySpacing.ToNFloat()).Active = true;
            // The bar is exactly as tall as the button it holds.
            BottomContainer.HeightAnchor.ConstraintEqualTo(ToggleChartButton.HeightAnchor).Active = true;

            // Runs after BottomContainer exists because the chart is pinned to its top.
            CreateViewsAndLayout(ContentContainer);
        }

        /// <summary>
        /// Creates the chart and lays it out above the bottom container.
        /// </summary>
        /// <param name="contentContainer">The view to host the chart; the content container when null.</param>
        protected virtual void CreateViewsAndLayout(UIView contentContainer = null)
        {
            // Overrides may pass null to use ContentContainer.
            var container = contentContainer ?? ContentContainer;

            _chart = new CiSimpleChartView();
            _chart.AddDataAndRender(ViewModel.StaticOpenPrice, ViewModel.PriceRange);
            container.AddSubview(_chart);
            _chart.TranslatesAutoresizingMaskIntoConstraints = false;
            _chart.LeadingAnchor.ConstraintEqualTo(container.LeadingAnchor).Active = true;
            _chart.TrailingAnchor.ConstraintEqualTo(container.TrailingAnchor).Active = true;
            _chart.BottomAnchor.ConstraintEqualTo(BottomContainer.TopAnchor).Active = true;

            // Both constraints are created inactive. UpdateChartVisibility then activates the one
            // matching the current state.
            _chartContainerHiddenConstraint = _chart.HeightAnchor.ConstraintEqualTo(0);
            // Sized against the whole view, not the container, so the chart height does not shrink
            // when the keyboard lifts the content.
            _chartContainerVisibleConstraint = _chart.HeightAnchor.ConstraintEqualTo(View.HeightAnchor, ChartPercentHeight);
            UpdateChartVisibility();
        }

        protected override void Bind(MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, TViewModel> set)
        {
            base.Bind(set);
        }

        protected override void StyleViews(MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, TViewModel> set)
        {
            base.StyleViews(set);

            set.Bind(ToggleChartButton).For(v => v.SelectedTint).To(vm => vm.ToggleChartSelectedTint);
            set.Bind(ToggleChartButton).For(v => v.TintColor).To(vm => vm.ToggleChartTint);
        }

        /// <summary>
        /// Called when the keyboard becomes dismissed.
        /// </summary>
        /// <param name="sender">The sender of this event.</param>
        /// <param name="e">The event argumnets.</param>
        protected virtual void OnKeyboardHidden(object sender, KeyboardToggleEventArgs e)
        {
            // Restores the chart only if it was visible when the keyboard appeared.
            if (_chartWasVisible)
            {
                ChartIsVisible = true;
            }

            // The detector supplies the bottom padding that replaces the keyboard offset.
            _bottomContainerBottomConstraint.Constant = e.PaddingFromBottom.ToNFloat();
            View.LayoutIfNeededAnimated();
        }

        /// <summary>
        /// Called when the keyboard is shown.
        /// </summary>
        /// <param name="sender">The sender of this event.</param>
        /// <param name="e">The event arguments.</param>
        protected virtual void OnKeyboardShown(object sender, KeyboardToggleEventArgs e)
        {
            // Records the state before hiding, so hiding the chart does not lose it.
            _chartWasVisible = _chartIsVisible;
            if (_chartIsVisible)
            {
                ChartIsVisible = false;
            }

            // Negative because it lifts the stack bottom above the view bottom. A 300pt keyboard
            // with 10pt top spacing gives -290.
            _bottomContainerBottomConstraint.Constant = -((float) e.CoverageHeight - AppConstants.Keyboard.KeyboardTopSpacing).ToNFloat();
            View.LayoutIfNeededAnimated();
        }

        private void AnimateChartVisibility()
        {
            ToggleChartButton.TintColor = _chartIsVisible
                ? MvxIoCProvider.Instance.Resolve<IColorThemeService>().Colours.TangerineColour
                : MvxIoCProvider.Instance.Resolve<IColorThemeService>().Colours.IconTertiaryColour;

            if (_chartIsVisible)
            {
                // Deactivates before activating so both constraints are never active together.
                _chartContainerHiddenConstraint.Active = false;
                _chartContainerVisibleConstraint.Active = true;
            }
            else
            {
                _chartContainerVisibleConstraint.Active = false;
                _chartContainerHiddenConstraint.Active = true;
            }

            View.LayoutIfNeededAnimated();
        }

        /// <summary>
        /// Same constraint swap without the tint or animation, used while building views and on
        /// reappearance.
        /// </summary>
        private void UpdateChartVisibility()
        {
            _chartContainerHiddenConstraint.Active = !_chartIsVisible;
            _chartContainerVisibleConstraint.Active = _chartIsVisible;
        }

        /// <summary>
        /// Creates a new keyboard detector; ViewWillDisappear disposes it.
        /// </summary>
        private void StartKeyboardMonitoring()
        {
            _keyboardStateChangedDetector = new KeyboardStateChangedDetector();
            _keyboardStateChangedDetector.KeyboardHid += OnKeyboardHidden;
            _keyboardStateChangedDetector.KeyboardShown += OnKeyboardShown;
            _keyboardStateChangedDetector.StartMonitoring();
        }
    }
}
