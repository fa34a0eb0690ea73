/*
 * Shows a trade order summary as three heading-and-amount sections: current value, P&L and trade
 * margin. The nib loader fills the private fields through set-only outlets. Initialize then writes
 * localized headings, applies the value style and colours the two separators, and Bind connects
 * amounts and section visibility to a TradeOrderSummarySegmentsViewModel. Unlike the
 * CiViewBase-based views here, it derives from MvxView directly and does its own label and
 * separator styling. The model's ShowPnL and ShowMargin flags can hide the P&L and margin
 * sections, while the current section has no visibility binding.
 */
namespace FenvaRex.Mobile.iOS.Views.Portfolio
{
    using System;
    using FenvaRex.Domain.Model.Portfolio.Offline;
    using FenvaRex.Mobile.Core.Messages;
    using FenvaRex.Mobile.Core.Presentation.Models.Portfolio;
    using FenvaRex.Mobile.Core.Presentation.ViewModels.Portfolio;
    using FenvaRex.Mobile.iOS.UILibrary;
    using CoreAnimation;
    using CoreGraphics;
    using Foundation;
    using Localization;
    using MvvmCross.Binding.BindingContext;
    using MvvmCross.Platforms.Ios.Binding;
    using MvvmCross.Platforms.Ios.Binding.Views;
    using MvvmCross.Plugin.Visibility;
    using UIKit;
    using UIKitConstants = FenvaRex.Mobile.iOS.UILibrary.UIKitConstants;

    [Register("TradeOrderSummarySegmentsView")]
    [global::System.ComponentModel.DesignTimeVisibleAttribute(true)]
    public partial class TradeOrderSummarySegmentsView : MvxView
    {
        public static readonly UINib Nib;

        /// <summary>
        /// Carries the class name as an NSString; nameof keeps the string in step if the class is
        /// renamed.
        /// </summary>
        public static readonly NSString Key = new NSString(nameof(TradeOrderSummarySegmentsView));

        /// <summary>
        /// Each view field is assigned by its matching outlet setter when the native loader
        /// connects that outlet.
        /// </summary>
        private UIView currentContainer;

        private CiLabel currentLabel;

        private UIView currentSeparator;

        private CiLabel currentValue;

        /// <summary>
        /// Wraps the margin heading and amount, so hiding it through the ShowMargin binding removes
        /// the whole section at once.
        /// </summary>
        private UIView marginContainer;

        private CiLabel marginLabel;

        private UIView marginSeparator;

        private CiLabel marginValue;

        /// <summary>
        /// Wraps the P&amp;L heading and amount; the ShowPnL binding shows or hides it as one unit.
        /// </summary>
        private UIView pnLContainer;

        private CiLabel pnLLabel;

        private CiLabel pnLValue;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TradeOrderSummarySegmentsView(global::System.Drawing.RectangleF bounds) : base(new CGRect(bounds.X, bounds.Y, bounds.Width, bounds.Height))
		{
		}

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TradeOrderSummarySegmentsView(global::System.IntPtr handle) : base(handle)
		{
		}

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TradeOrderSummarySegmentsView(CGRect frame) : base(frame)
		{
		}

        /// <summary>
        /// Set-only outlet: the loader assigns the view, and the class reads the private field
        /// directly.
        /// </summary>
        [Outlet]
        UIView CurrentContainer
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { currentContainer = value; }
        }

        [Outlet]
        CiLabel CurrentLabel
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { currentLabel = value; }
        }

        [Outlet]
        UIView CurrentSeparator
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { currentSeparator = value; }
        }

        [Outlet]
        CiLabel CurrentValue
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { currentValue = value; }
        }

        [Outlet]
        UIView MarginContainer
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { marginContainer = value; }
        }

        [Outlet]
        CiLabel MarginLabel
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { marginLabel = value; }
        }

        [Outlet]
        UIView MarginSeparator
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { marginSeparator = value; }
        }

        [Outlet]
        CiLabel MarginValue
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { marginValue = value; }
        }

        [Outlet]
        UIView PnLContainer
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { pnLContainer = value; }
        }

        [Outlet]
        CiLabel PnLLabel
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { pnLLabel = value; }
        }

        [Outlet]
        CiLabel PnLValue
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { pnLValue = value; }
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetLabelsStyle()
        {
            // Each heading label takes its text from LocalizationStrings, so the words follow the
            // app's localized resources.
            this.currentLabel.Text = LocalizationStrings.CurrentColumnHeading;
            this.marginLabel.Text = LocalizationStrings.PortfolioTradeMargin;
            this.pnLLabel.Text = LocalizationStrings.PortfolioTradePnL;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetSeparatorsStyle()
        {
            // The as-cast yields null when the separator's backing layer is not a CAShapeLayer, so
            // such a separator is left unstyled instead of throwing.
            CAShapeLayer layer = this.currentSeparator.Layer as CAShapeLayer;
            if (layer != null)
            {
                // StrokeColor affects only the outline of the shape layer's path, so the colour
                // shows only if the layer has a path to stroke.
                layer.StrokeColor = UIKitConstants.CiLightAquaMarine.CGColor;
            }

            // The same local variable is reused for the margin separator, with the same null
            // check.
            layer = this.marginSeparator.Layer as CAShapeLayer;
            if (layer != null)
            {
                layer.StrokeColor = UIKitConstants.CiLightAquaMarine.CGColor;
            }
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Initialize()
        {
            // Headings, then value style, then separators. Each step reads outlet fields, so
            // Initialize must run after the outlets are set.
            this.SetLabelsStyle();
            this.SetValuesStyle();
            this.SetSeparatorsStyle();
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Bind()
        {
            // Binds against TradeOrderSummarySegmentsViewModel, so each path below goes through
            // its Model property.
            var bindingSet = this.CreateBindingSet<TradeOrderSummarySegmentsView, TradeOrderSummarySegmentsViewModel>();
            // The current amount and the P&L amount pass through the "CurrencyColor" converter
            // before they reach their labels.
            bindingSet.Bind(this.currentValue).To(vm => vm.Model.CurrentCurrency.Amount).WithConversion("CurrencyColor");
            bindingSet.Bind(this.pnLValue).To(vm => vm.Model.PL.Amount).WithConversion("CurrencyColor");
            // The "Visibility" converter turns ShowPnL into a visible or hidden state for the
            // whole P&L container, label and value together.
            bindingSet.Bind(this.pnLContainer).For(v => v.BindVisible()).To(vm => vm.Model.ShowPnL).WithConversion("Visibility");
            // The margin amount is bound with no converter, unlike the current and P&L figures.
            bindingSet.Bind(this.marginValue).To(vm => vm.Model.TradeMargin.Amount);
            bindingSet.Bind(this.marginContainer).For(v => v.BindVisible()).To(vm => vm.Model.ShowMargin).WithConversion("Visibility");

            // None of these bindings take effect until Apply runs.
            bindingSet.Apply();
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ReleaseDesignerOutlets()
        {
        }
    }
}
