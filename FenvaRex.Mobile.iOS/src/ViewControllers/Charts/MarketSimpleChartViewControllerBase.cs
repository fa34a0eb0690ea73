/*
 * Abstract detail screen that shows a chart view and a button that opens charting. Subclasses
 * supply both views plus a pair of constraints for the chart's shown and hidden layouts. Bind
 * wires the chart to the view model's chart container view model and drives ChartVisible from the
 * view model. ChartVisible switches the constraint pair and animates the layout change. The chart
 * view is initialized once, on the first ViewWillAppear.
 */
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.Charts.Interfaces;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.Utilities;
using FenvaRex.Mobile.iOS.Utilities.Style;
using FenvaRex.Mobile.iOS.ViewControllers.Base;
using FenvaRex.Mobile.Localization;
using MvvmCross.Binding.BindingContext;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewControllers.Charts
{
    public abstract class MarketSimpleChartViewControllerBase<TViewModel> : DetailViewControllerBase<TViewModel> where TViewModel : ViewModelBase, IChartContainerViewModelBase
    {
        bool _chartVisible;
        /// <summary>
        /// Set after the first Initialize call so later appearances do not initialize the chart
        /// again.
        /// </summary>
        bool _chartIsInitialized;

        /// <summary>
        /// Write-only property, reached only through the name-based binding in Bind.
        /// </summary>
        public bool ChartVisible
        {
            set
            {
                // Exactly one of the two constraints stays active after each set.
                ChartContainerVisibleConstraint.Active = value;
                ChartContainerHiddenConstraint.Active = !value;

                // Inline animation when hiding/showing a View
                UIView.Animate(
                    duration: 0.3,
                    delay: 0,
                    options: UIViewAnimationOptions.CurveEaseInOut,
                    animation: View.LayoutIfNeeded,
                    completion: null
                );
                _chartVisible = value;
            }
        }

        /// <summary>
        /// Supplied by the subclass. It must be non-null by the first ViewWillAppear and by Bind.
        /// </summary>
        protected abstract CiSimpleChartView ChartContainer { get; }

        protected abstract CiButton HookChartButton { get; }

        /// <summary>
        /// Must describe the layout opposite to ChartContainerVisibleConstraint, since the setter
        /// always activates one and deactivates the other.
        /// </summary>
        protected abstract NSLayoutConstraint ChartContainerHiddenConstraint { get; }

        protected abstract NSLayoutConstraint ChartContainerVisibleConstraint { get; }

        public override void ViewWillAppear(bool animated)
        {
            base.ViewWillAppear(animated);

            // Only the first appearance per controller instance reaches Initialize.
            if(!_chartIsInitialized)
            {
                ChartContainer.Initialize();
                _chartIsInitialized = true;
            }
        }
        
        public override void ViewWillDisappear(bool animated)
        {
            base.ViewWillDisappear(animated);
        }

        protected override void Bind(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, TViewModel> set)
        {
            base.Bind(set);

            set.Bind(ChartContainer).To(viewModel => viewModel.ChartContainerViewModel);
            // Bound by the property's name because ChartVisible has no getter to use in a lambda.
            set.Bind(this).For(nameof(ChartVisible)).To(viewModel => viewModel.ChartVisible);

            //Binds the Open chart button
            set.Bind(HookChartButton).For(ciButton => ciButton.Command).To(viewModel => viewModel.ChartNavigationCommand);
            set.Bind(HookChartButton.SubTitleLabel).To(viewModel => viewModel.IsChartSelected);
            // Hides or shows the button's layout from the view model's flag through the layout
            // visibility converter.
            set.Bind(HookChartButton).For(ciButton => ciButton.LayoutVisibility).To(viewModel => viewModel.IsChartNavigationVisible).WithConversion(new LayoutVisibilityValueConverter());
            
            // The title is resolved from the charting localization by the key-value converter
            // before the semibold style is applied.
            set.Bind(HookChartButton.TitleLabel).To(viewModel => viewModel.ChartingLocalization).WithConversion(new KeyValueConverter());
            ApplyStyle(set, HookChartButton.TitleLabel, new CiLabelStyle(CiLabelStyle.StylingOptions.FontIndexSemiBold));
        }

        void RedrawCharts()
        {
            // Resets the chart to the controller view's current frame size.
            ChartContainer.ResetView(View.Frame.Size);
        }
    }
}
