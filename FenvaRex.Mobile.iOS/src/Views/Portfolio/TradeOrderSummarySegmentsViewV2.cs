/*
 * Shows a trade order summary's current value, P&L and a total taken from the estimated deposit
 * value, each with a heading. Like the cash equity summary view, it builds on CiViewBase:
 * SetColors writes the localized headings, Initialize applies the value style, and Bind ties
 * amounts and visibility to a TradeOrderSummarySegmentsViewModel. Visibility comes from container
 * objects on the model (PnLContainer and EstimatedDepositValueContainer) rather than plain flags.
 * The total section has separate bindings for its container and its separator. ApplyStyle animates
 * the separators on every call, whatever animate says.
 */
namespace FenvaRex.Mobile.iOS.Views.Portfolio
{
    using System;
    using FenvaRex.Mobile.Core.Extensions;
    using FenvaRex.Mobile.Core.Messages;
    using FenvaRex.Mobile.Core.Presentation.Models.Portfolio;
    using FenvaRex.Mobile.Core.Presentation.ViewModels.Portfolio;
    using FenvaRex.Mobile.iOS.UILibrary;
    using CoreGraphics;
    using Foundation;
    using Localization;
    using MvvmCross.Binding.BindingContext;
    using MvvmCross.Platforms.Ios.Binding;
    using MvvmCross.Plugin.Visibility;
    using UIKit;

    /// <summary>
    /// Exposes the class to the Objective-C runtime under this name, which a nib or storyboard uses
    /// to create it.
    /// </summary>
    [Register("TradeOrderSummarySegmentsViewV2")]
    [global::System.ComponentModel.DesignTimeVisibleAttribute(true)]
    public class TradeOrderSummarySegmentsViewV2 : CiViewBase
    {
        public static readonly UINib Nib;

        /// <summary>
        /// Carries the class name as an NSString; nameof keeps it in step with the class name.
        /// </summary>
        public static readonly NSString Key = new NSString(nameof(TradeOrderSummarySegmentsViewV2));

        /// <summary>
        /// The class is not partial and each view field is private, so each one is written only by
        /// its outlet setter.
        /// </summary>
        private UIView currentContainer;

        private CiLabel currentLabel;

        private UIView currentSeparator;

        private CiLabel currentValue;

        private UIView pnLContainer;

        private CiLabel pnLLabel;

        private CiLabel pnLValue;

        /// <summary>
        /// Shows the model's EstimatedDepositValue amount; no total is summed in this class.
        /// </summary>
        private CiLabel totalValue;

        /// <summary>
        /// Wraps the whole total section, and its visibility follows
        /// EstimatedDepositValueContainer.Visible.
        /// </summary>
        private UIView totalValueContainer;

        private CiLabel totalValueLabel;

        /// <summary>
        /// Bound apart from the total container, so it can be hidden while the total section stays
        /// visible.
        /// </summary>
        private UIView totalValueSeparator;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TradeOrderSummarySegmentsViewV2(global::System.Drawing.RectangleF bounds) : base(new CGRect(bounds.X, bounds.Y, bounds.Width, bounds.Height))
		{
		}

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TradeOrderSummarySegmentsViewV2(global::System.IntPtr handle) : base(handle)
		{
		}

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TradeOrderSummarySegmentsViewV2(CGRect frame) : base(frame)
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

        [Outlet]
        CiLabel TotalValue
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { totalValue = value; }
        }

        [Outlet]
        UIView TotalValueContainer
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { totalValueContainer = value; }
        }

        [Outlet]
        CiLabel TotalValueLabel
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { totalValueLabel = value; }
        }

        [Outlet]
        UIView TotalValueSeparator
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { totalValueSeparator = value; }
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void SetColors()
        {
            this.currentLabel.Text = LocalizationStrings.CurrentColumnHeading;
            this.pnLLabel.Text = LocalizationStrings.PortfolioTradePnL;
            // The total section's heading is the generic Total string, while its amount is the
            // estimated deposit value.
            this.totalValueLabel.Text = LocalizationStrings.Total;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void ApplyStyle(bool animate = false)
        {
            base.ApplyStyle(animate);

            // Unlike the cash equity view, the separators animate even when animate is false; the
            // flag still reaches the base styling.
            this.AnimateSeparators();
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Initialize()
        {
            // Only the value style is applied here, because the headings are written by SetColors.
            this.SetValuesStyle();
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Bind()
        {
            // Binds against TradeOrderSummarySegmentsViewModel, so each path goes through its
            // Model property.
            var bindingSet = this.CreateBindingSet<TradeOrderSummarySegmentsViewV2, TradeOrderSummarySegmentsViewModel>();
            bindingSet.Bind(this.currentValue).To(vm => vm.Model.CurrentCurrency.Amount).WithConversion("CurrencyColor");
            bindingSet.Bind(this.pnLValue).To(vm => vm.Model.PL.Amount).WithConversion("CurrencyColor");
            // The P&L section's visibility comes from the Visible value of the model's
            // PnLContainer, passed through the "Visibility" converter.
            bindingSet.Bind(this.pnLContainer).For(v => v.BindVisible())
                .To(vm => vm.Model.PnLContainer.Visible).WithConversion("Visibility");
            // Unlike the cash equity market value, this total goes through the "CurrencyColor"
            // converter.
            bindingSet.Bind(this.totalValue).To(vm => vm.Model.EstimatedDepositValue.Amount).WithConversion("CurrencyColor");
            // Separator and container are bound independently. With Seperator false and Visible
            // true, the total stays on screen without its separator line.
            bindingSet.Bind(this.totalValueSeparator).For(v => v.BindVisible())
                .To(vm => vm.Model.EstimatedDepositValueContainer.Seperator).WithConversion("Visibility");
            bindingSet.Bind(this.totalValueContainer).For(v => v.BindVisible())
                .To(vm => vm.Model.EstimatedDepositValueContainer.Visible)
                .WithConversion("Visibility");

            // None of these bindings take effect until Apply runs.
            bindingSet.Apply();
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ReleaseDesignerOutlets()
        {
        }
    }
}
