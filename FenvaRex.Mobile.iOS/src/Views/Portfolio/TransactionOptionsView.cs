/*
 * Shows take-profit and stop-loss amounts with headings, plus a small 6-by-6 marker view beside
 * each one whose value is present and non-zero. Initialize writes the headings, applies the value
 * style and, unless asked to wait, binds the amounts to a TradeOrderSummarySegmentsViewModel. On
 * every layout pass, UpdateCircles reads the DataContext as TradeOrderSegmentOptions, hides each
 * marker whose value is missing or zero, and places the visible ones against the right edge of
 * ConstraintView. The nested Builder holds settings for such a view: a parent, a binding context,
 * optional anchor views with offsets, and a delay-binding flag.
 */
namespace FenvaRex.Mobile.iOS.Views.Portfolio
{
    using System;
    using FenvaRex.Mobile.Core.Messages;
    using FenvaRex.Mobile.Core.Presentation.Models.Portfolio;
    using FenvaRex.Mobile.Core.Presentation.ViewModels.Portfolio;
    using FenvaRex.Mobile.iOS.UILibrary;
    using CoreGraphics;
    using Foundation;
    using Localization;
    using MvvmCross.Binding.BindingContext;
    using MvvmCross.Platforms.Ios.Binding.Views;
    using UIKit;

    [Register("TransactionOptionsView")]
    [global::System.ComponentModel.DesignTimeVisibleAttribute(true)]
    public partial class TransactionOptionsView : MvxView
    {
        /// <summary>
        /// A 6-by-6 marker that UpdateCircles shows, hides and positions beside the stop-loss
        /// heading.
        /// </summary>
        private UIView stopLossCircle;

        private CiLabel stopLossLabel;

        private CiLabel stopLossValue;

        private UIView takeProfitCircle;

        private CiLabel takeProfitLabel;

        private CiLabel takeProfitValue;

        /// <summary>
        /// Only fields and a constructor are declared here: a parent view, a binding context, three
        /// optional anchor views each with a float offset, and a flag for delaying binding.
        /// </summary>
        public class Builder
        {
            private UIView _parent;
			
			private IMvxBindingContext _bindingContext;
			
			/// <summary>
			/// Marked nullable, so each anchor view may be absent; it pairs with the float offset
			/// declared after it.
			/// </summary>
			private UIView? _leadingView;
			
			private float _leadingViewConstant;
			
			private UIView? _topView;
			
			private float _topViewConstant;
			
			private UIView? _bottomView;
			
			private float _bottomViewConstant;

			private bool _shouldDelayBinding;

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public Builder() 
			{
			}

		}

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TransactionOptionsView(global::System.IntPtr handle) : base(handle)
		{
		}

        /// <summary>
        /// Read only in UpdateCircles, where the right edge of its frame fixes the x position of
        /// both markers.
        /// </summary>
        UIView ConstraintView
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get;
        }

        [Outlet]
        UIView StopLossCircle
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { stopLossCircle = value; }
        }

        [Outlet]
        CiLabel StopLossLabel
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { stopLossLabel = value; }
        }

        [Outlet]
        CiLabel StopLossValue
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { stopLossValue = value; }
        }

        [Outlet]
        UIView TakeProfitCircle
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { takeProfitCircle = value; }
        }

        [Outlet]
        CiLabel TakeProfitLabel
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { takeProfitLabel = value; }
        }

        [Outlet]
        CiLabel TakeProfitValue
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { takeProfitValue = value; }
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void LayoutSubviews()
        {
            base.LayoutSubviews();
            // UpdateCircles runs after the base layout, so the label frames it reads are already
            // laid out for this pass.
            this.UpdateCircles();
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Initialize(bool shouldDelayBinding)
        {
            this.SetLabelsStyle();
            this.SetValuesStyle();
            // When shouldDelayBinding is true, no bindings attach here, and the amount labels stay
            // unbound.
            if (!shouldDelayBinding)
            {
                this.Bind();
            }
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetLabelsStyle()
        {
            // Headings come from LocalizationStrings, so they follow the app's localized
            // resources.
            this.takeProfitLabel.Text = LocalizationStrings.TakeProfit;
            this.stopLossLabel.Text = LocalizationStrings.StopLoss;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Bind()
        {
            // Binds against TradeOrderSummarySegmentsViewModel, so each amount path goes through
            // its Model property.
            var bindingSet = this.CreateBindingSet<TransactionOptionsView, TradeOrderSummarySegmentsViewModel>();
            bindingSet.Bind(this.stopLossValue).To(vm => vm.Model.StopLoss.Amount);
            bindingSet.Bind(this.takeProfitValue).To(vm => vm.Model.TakeProfit.Amount);
            bindingSet.Apply();
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpdateCircles()
        {
            // A DataContext of any other type, or none yet, is skipped rather than thrown on during
            // layout.
            TradeOrderSegmentOptions options = this.DataContext as TradeOrderSegmentOptions;
            if (options == null)
            {
                return;
            }

            // The || short-circuits, so a null TakeProfit hides the marker before IntValue is
            // read. An IntValue of 0 also hides it.
            this.takeProfitCircle.Hidden = options.TakeProfit == null || options.TakeProfit.IntValue == 0;

            // Only a shown marker is moved; a hidden one keeps whatever frame it last had.
            if (!this.takeProfitCircle.Hidden)
            {
                // x is the constraint view's right edge minus the marker width, so a right edge of
                // 300 gives 294 and the marker ends flush with it. y is the label's vertical
                // midpoint: a label at 40 with height 16 gives 48.
                this.takeProfitCircle.Frame = new CGRect(
                    x: this.ConstraintView.Frame.Right - 6.0f,
                    y: this.takeProfitLabel.Frame.Y + this.takeProfitLabel.Frame.Height / 2.0f,
                    width: 6.0f,
                    height: 6.0f);
            }

            // Same rule as the take-profit marker: a null StopLoss or an IntValue of 0 hides this
            // marker.
            this.stopLossCircle.Hidden = options.StopLoss == null || options.StopLoss.IntValue == 0;

            if (!this.stopLossCircle.Hidden)
            {
                // With no take-profit dot, the stop-loss dot sits half a label height below the
                // label's bottom; with one, it sits at the label's midpoint. For a label at
                // y 10 and height 20, that is 10 + 10 = 20.
                nfloat yPosition = this.takeProfitCircle.Hidden
                                      ? this.stopLossLabel.Frame.Bottom + this.stopLossLabel.Frame.Height / 2.0f
                                      : this.stopLossLabel.Frame.Y + this.stopLossLabel.Frame.Height / 2.0f;
                // Uses the same x as the take-profit marker, so both markers line up in one
                // column.
                this.stopLossCircle.Frame = new CGRect(
                    x: this.ConstraintView.Frame.Right - 6.0f,
                    y: yPosition,
                    width: 6.0f,
                    height: 6.0f);
            }
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ReleaseDesignerOutlets()
        {
        }
    }
}
