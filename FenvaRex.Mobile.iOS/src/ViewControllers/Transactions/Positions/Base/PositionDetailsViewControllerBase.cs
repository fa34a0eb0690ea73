/*
 * Base controller for position-details screens built on the simple-chart controller. Subclasses
 * supply a stack view through DetailsView, and Bind hands it the view model's
 * DetailsStackViewModel as its data context. Each appearance runs Start only the first time,
 * builds the chart presentation animation once while the chart feature is enabled, and resets the
 * chart buttons. BeforeBinding creates one TradeOrderSummaryTextView the first time it runs.
 */
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.iOS.Factories.Abstract;
using FenvaRex.Mobile.iOS.ViewControllers.Charts;
using FenvaRex.Mobile.iOS.Views;
using FenvaRex.Mobile.iOS.Views.Portfolio;
using FenvaRex.Mobile.iOS.Views.Presentation.Positions;
using FenvaRex.Mobile.Shared.Infrastructure.Extensions;
using FenvaRex.Mobile.Shared.Infrastructure.Models;
using FenvaRex.Mobile.Shared.Infrastructure.PhoneService.Charting;
using FenvaRex.Mobile.Shared.Infrastructure.PhoneService.Forex;
using MvvmCross.Binding.BindingContext;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewControllers.Transactions.Positions.Base
{
    public abstract class PositionDetailsViewControllerBase<TViewModel> : MarketSimpleChartViewControllerBase<TViewModel>
        where TViewModel : ViewModelBase, IPositionDetailsViewModelBase
    {
        protected TradeOrderSummaryTextView TradeOrderSummaryTextView { get; private set; }

        protected override bool ShouldBindTitle => true;

        protected abstract UIStackView DetailsView { get; }

        public override void ViewWillAppear(bool animated)
        {
            base.ViewWillAppear(animated);

            // The flag is set only after Start returns, so later appearances skip Start.
            if (!_viewFirstAppeared)
            {
                Start();
                _viewFirstAppeared =  true;
            }

            // The null check builds the animation at most once per controller, and it is skipped
            // for as long as the chart feature is off.
            if (_presentationAnimation == null &&
                _chartFeatureService.IsChartFeatureEnabled)
            {
                _presentationAnimation = PresentationAnimationFactory.CreateChartSlidingDownPresentationAnimation(
                    this,
                    ChartContainer.ChartWebView);
            }

            // The hook and line buttons follow the chart feature flag, while the candlestick
            // button is always turned off here. Chart actions are reset to the undefined chart
            // type on every appearance.
            ToggleHookButton(_chartFeatureService.IsChartFeatureEnabled);
            ToggleCandleSticksChartButton(false);
            ToggleLineChartButton(_chartFeatureService.IsChartFeatureEnabled);
            UpdateChartActions(ChartTypeEnum.Undefined);
        }

        protected override void Bind(MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, TViewModel> set)
        {
            base.Bind(set);

            set.Bind(DetailsView)
               .For(v => v.DataContext)
               .To(vm => vm.DetailsStackViewModel)
               .OneWay();
        }

        /// <summary>
        /// Empty hook for subclasses that fill their accordion and detail views.
        /// </summary>
        protected virtual void InitializeDetailsStackView()
        {
        }

        protected override void BeforeBinding()
        {
            base.BeforeBinding();

            // Created only when missing, so running BeforeBinding again keeps the same summary
            // view.
            if (TradeOrderSummaryTextView == null)
            {
                TradeOrderSummaryTextView = TradeOrderSummaryTextView.CreateInstance(string.Empty);
            }
        }
    }
}
