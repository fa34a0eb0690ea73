/*
 * Abstract chart screen that stacks a market-direction segmented control and a grey box around the
 * chart in a vertically scrolling stack, and lets subclasses append more rows through AddContent.
 * CreateViewsAndLayout builds the views. Bind attaches the segmented control to the view model's
 * market-direction localization. A keyboard controller scrolls the scroll view so the chart
 * container stays above the keyboard. It is created in ViewDidLoad, disposed in ViewDidDisappear
 * and rebuilt in ViewWillAppear, so it is only live while the screen is on display.
 */
using FenvaRex.Mobile.Core.ViewModels.Charts.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Trade.Interfaces;
using FenvaRex.Mobile.iOS.Presentation.AutoLayout;
using FenvaRex.Mobile.iOS.Presentation.AutoLayout.Builders;
using FenvaRex.Mobile.iOS.Services.Keyboard;
using FenvaRex.Mobile.iOS.Services.Keyboard.Controllers;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.Utilities.Style;
using FenvaRex.Mobile.Localization;
using MvvmCross;
using MvvmCross.Binding.BindingContext;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewControllers.Base
{
    public abstract class MarketDirectionWithChartViewControllerBase<TViewModel> : SimpleChartViewControllerBase<TViewModel> where TViewModel : Core.ViewModels.Base.ViewModelBase, IChartContainerViewModelBase, IMarketDirectionSelectionHolder
    {
        /// <summary>
        /// Gap kept between the revealed chart container and the top of the keyboard, passed as the
        /// controller's padding.
        /// </summary>
        const int AboveKeyboardOffset = 20;

        UIScrollView _scrollView;
        CiMarketDirectionSegmentedControlView _marketDirectionSelection;
        UIStackView _scrollableContentContainer;

        KeyboardRevealViewByChangeContentOffsetController _keyboardRevealViewByController;

        public override void ViewDidLoad()
        {
            base.ViewDidLoad();
            // Dereferences _scrollView, which is only assigned in CreateViewsAndLayout, so the
            // views must already be built when this runs.
            _keyboardRevealViewByController = new KeyboardRevealViewByChangeContentOffsetController(
                    keyboardManager: Mvx.IoCProvider.Resolve<IKeyboardManager>(),
                    scrollViewToMove: _scrollView.ToBase(),
                    viewToReveal: ChartContainer,
                    padding: AboveKeyboardOffset
            );
        }

        /// <summary>
        /// The keyboard controller is disposed when the view disappears and is created again
        /// when the view reappears.
        /// </summary>
        public override void ViewDidDisappear(bool animated)
        {
            base.ViewDidDisappear(animated);
            if (_keyboardRevealViewByController != null)
            {
                _keyboardRevealViewByController.Dispose();
                _keyboardRevealViewByController = null;
            }
        }

        public override void ViewWillAppear(bool animated)
        {
            base.ViewWillAppear(animated);
            // On the first appearance the controller from ViewDidLoad still exists and this is
            // skipped; after a disappear has disposed and nulled it, a new one is built with the
            // same arguments.
            if (_keyboardRevealViewByController == null)
            {
                _keyboardRevealViewByController = new KeyboardRevealViewByChangeContentOffsetController(
                        keyboardManager: Mvx.IoCProvider.Resolve<IKeyboardManager>(),
                        scrollViewToMove: _scrollView.ToBase(),
                        viewToReveal: ChartContainer,
                        padding: AboveKeyboardOffset
                );
            }
        }

        protected override void CreateViewsAndLayout(UIView contentContainer = null)
        {
            base.CreateViewsAndLayout(contentContainer);

            _scrollView = new UIScrollView();
            // Vertical stack whose arranged subviews are the segmented control, the chart box and
            // anything added later through AddContent, in that order.
            _scrollableContentContainer = new UIStackView
            {
                Axis = UILayoutConstraintAxis.Vertical,
                Alignment = UIStackViewAlignment.Top,
                Distribution = UIStackViewDistribution.FillProportionally
            };

            View.BackgroundColor = GetStyle<CiColors>().Paragraph6;

            _marketDirectionSelection = ClientClass.MarketDirectionSegmentedControl(ViewModel.MarketDirectionLocalization);

            ChartSurroundingView = ClientClass.View().BackgroundColor(UIColor.LightGray);

            // The scroll view fills the view except for a PageMargin gap at the top.
            View.AddLayoutSubview(_scrollView, () => View.CreatePaddingConstraints(new UIEdgeInsets(PageMargin, 0, 0, 0)));
            // The stack's width is tied to the outer view minus both side margins rather than to
            // the scroll view, so content never scrolls sideways. For example, a PageMargin of 16
            // on a 375-point view gives 343 points.
            _scrollView.AddLayoutSubview(_scrollableContentContainer, () => _scrollView.CreatePaddingConstraints(new UIEdgeInsets(0, PageMargin, Spacings.Medium, PageMargin))
                                                                                       .CreateWidthConstraints(View.WidthAnchor, -PageMargin * 2));

            _scrollableContentContainer.AddLayoutSubview(_marketDirectionSelection);
            // The chart box gets a fixed ChartSurroundingHeight and pins to its own margins with
            // zero insets.
            _scrollableContentContainer.AddLayoutSubview(ChartSurroundingView, () => new[]
            {
                ChartSurroundingView.CreateHeightConstraint(ChartSurroundingHeight),
                ChartSurroundingView.CreatePaddingToMarginConstraints(UIEdgeInsets.Zero)
            });
        }

        protected override void Bind(MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, TViewModel> set)
        {
            base.Bind(set);

            // The localization value is passed as the converter parameter, so the control's
            // segments come from that string.
            set.Bind(_marketDirectionSelection).WithConversion(new StringSplitConversion(), ViewModel.MarketDirectionLocalization.Value);
            ApplyStyle(set, _marketDirectionSelection.Label, new CiLabelStyle(CiLabelStyle.StylingOptions.FontIndexSemiBold));
        }

        /// <summary>
        /// Appends below the chart box, after the rows built in CreateViewsAndLayout. Call it only
        /// once CreateViewsAndLayout has created the stack.
        /// </summary>
        protected void AddContent(UIView view)
        {
            _scrollableContentContainer.AddArrangedSubview(view);
        }

        protected override void OnKeyboardHidden(object sender, KeyboardToggleEventArgs e)
        {
            // Do Nothing
            // The keyboard hides itself and automatically moves chart to normal view
        }
    }
}
