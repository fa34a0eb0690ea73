/*
 * Shows a position's details. The base class runs the chart toggle and the details stack through
 * the outlets mapped below. This class fills that stack with a summary-segments view built from
 * the view model's DetailItems. Before binding it lays out the view, strips every subview out of
 * the details stack, inserts the new segments view and only then lets the base continue. Binding
 * adds the crypto disclaimer's visibility, the sell and buy-more taps, and the header's platform
 * image.
 */
using Cirrious.FluentLayouts.Touch;
using CoreGraphics;
using MvvmCross.Platforms.Ios.Presenters.Attributes;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.Positions;
using FenvaRex.Mobile.iOS.Constants;
using FenvaRex.Mobile.iOS.Services;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.ViewControllers.Transactions.Positions.Base;
using MvvmCross.Binding.BindingContext;
using UIKit;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.iOS.Extensions;
using FenvaRex.Mobile.iOS.Extensions.Bindings;
using SOLRIRO.Common;
using SOLRIRO.CustomConversion;
using FenvaRex.Mobile.Core.Common;

namespace FenvaRex.Mobile.iOS.ViewControllers.Transactions.Positions
{
    [MvxChildPresentation(ViewModelType = typeof(ShellViewModel))]
    [Foundation.Register("PositionDetailsV2ViewController")]
    public class PositionDetailsV2ViewController : PositionDetailsViewControllerBase<PositionDetailsV2ViewModel>
    {
        /// <summary>
        /// Segments view built from ViewModel.DetailItems in InitializeDetailsStackView and held by
        /// the details stack as an arranged subview.
        /// </summary>
        private CiViewBase _tradeOrderSummarySegmentsView;
        [Foundation.Outlet]
        UIView BottomView { get; set; }
        [Foundation.Outlet]
        CiButton BuyMoreButton { get; set; }
        [Foundation.Outlet]
        CiButton ChartFloatingButton { get; set; }
        [Foundation.Outlet]
        NSLayoutConstraint ChartHiddenConstraint { get; set; }
        [Foundation.Outlet]
        CiSimpleChartView ChartView { get; set; }
        [Foundation.Outlet]
        NSLayoutConstraint ChartVisibleConstraint { get; set; }
        [Foundation.Outlet]
        Controls.CryptoDisclaimerView CryptoDisclaimerView { get; set; }
        [Foundation.Outlet]
        UIStackView DetailsStackView { get; set; }
        [Foundation.Outlet]
        CiButton SellButton { get; set; }
        /// <summary>
        /// These overrides hand the designer outlets to the base class, which drives the chart
        /// show/hide constraints and the details stack through them, so renaming an outlet means
        /// updating its mapping here.
        /// </summary>
        protected override CiSimpleChartView ChartContainer => ChartView;
        protected override CiButton HookChartButton => ChartFloatingButton;
        protected override NSLayoutConstraint ChartContainerHiddenConstraint => ChartHiddenConstraint;
        protected override NSLayoutConstraint ChartContainerVisibleConstraint => ChartVisibleConstraint;
        protected override UIStackView DetailsView => DetailsStackView;
        protected override bool ShouldBindNavigationBarUnderline => false;

        protected override void BeforeBinding()
        {
            PerformLayouting();

            // Removes everything the designer put in the stack, along with each subview's own
            // constraints, so only views built in code remain; UIKit also drops a removed view
            // from the stack's arranged subviews.
            foreach (var subView in DetailsStackView.Subviews)
            {
                subView.RemoveConstraints(subView.Constraints);
                subView.RemoveFromSuperview();
            }

            // The stack is empty at this point, so the segments view goes in at index 0, because
            // Min(1, 0) = 0.
            InitializeDetailsStackView();

            // Base setup runs only after the stack already holds the new segments view.
            base.BeforeBinding();
        }

        protected override void Bind(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<MvvmCross.Binding.BindingContext.IMvxBindingContextOwner, PositionDetailsV2ViewModel> set)
        {
            // Base bindings are added first, and the ones below extend the same set.
            base.Bind(set);

            set.Bind(CryptoDisclaimerView).For(a => a.Visible).To(vm => vm.ShowCryptoDisclaimer);

            // The tap bindings are registered together with Disposables.
            set.Bind(Disposables, SellButton)
                  .For(a => a.BindTap())
                  .To(vm => vm.SellMoreCommand);

            set.Bind(Disposables, BuyMoreButton)
                  .For(a => a.BindTap())
                  .To(vm => vm.BuyMoreCommand);

            // HeaderPlatformImageView is inherited; its ImagePath follows the view model's
            // PlatformImage.
            set.Bind(HeaderPlatformImageView)
                    .For(v => v.ImagePath)
                    .To(vm => vm.PlatformImage);
        }

        protected override void StyleViews(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<MvvmCross.Binding.BindingContext.IMvxBindingContextOwner, PositionDetailsV2ViewModel> set)
        {
            base.StyleViews(set);
        }

        /// <summary>
        /// The summary segments are inserted at index 1 so that an arranged subview added in front
        /// of them, at index 0, keeps its place. When the stack has no arranged subview, they are
        /// inserted at index 0.
        /// </summary>
        protected override void InitializeDetailsStackView()
        {
            var items = ViewModel.DetailItems;

            _tradeOrderSummarySegmentsView = TradeOrderSummarySegmentsViewBuilder.Build(items);
            // InsertArrangedSubview takes an unsigned index, hence the nuint cast of the clamped
            // count.
            DetailsStackView.InsertArrangedSubview(_tradeOrderSummarySegmentsView, (nuint)System.Math.Min(1, DetailsStackView.ArrangedSubviews.Length));
        }

        private void ReleaseDesignerOutlets()
        {
        }
    }
}
