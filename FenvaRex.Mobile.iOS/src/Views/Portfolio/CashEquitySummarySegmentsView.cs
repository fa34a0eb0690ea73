/*
 * Shows a cash equity summary as four heading-and-amount pairs (total cost, open P&L, book cost
 * and market value) with two separators. The native loader fills the private fields through the
 * set-only outlet properties. SetColors writes the localized headings, and Bind ties each value
 * label and separator to a CashEquitySummary through one MvvmCross binding set. ApplyStyle runs
 * the base styling and animates the separators only on request. SetColors reads the outlet fields
 * directly, so the outlets must be assigned before it runs, or it throws NullReferenceException.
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
    /// Exposes the class to the Objective-C runtime under this name, which is the name a nib or
    /// storyboard uses to create it.
    /// </summary>
    [Register("CashEquitySummarySegmentsView")]
    [global::System.ComponentModel.DesignTimeVisibleAttribute(true)]
    public class CashEquitySummarySegmentsView : CiViewBase
    {
        public static readonly UINib Nib;

        /// <summary>
        /// Carries the class name as an NSString; nameof keeps the string in step if the class is
        /// renamed.
        /// </summary>
        public static readonly NSString Key = new NSString(nameof(CashEquitySummarySegmentsView));

        /// <summary>
        /// The class is not partial and each view field is private, so each one is written only by
        /// its matching outlet setter and stays null until the native loader assigns that outlet.
        /// </summary>
        private CiLabel bookCostLabel;

        private CiLabel bookCostValue;

        private UIView currentContainerSeparator;

        private CiLabel currentLabel;

        private CiLabel currentValue;

        private CiLabel pnLLabel;

        private CiLabel pnLValue;

        private UIView totalMarketSeparator;

        private CiLabel totalMarketValue;

        private CiLabel totalMarketValueLabel;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CashEquitySummarySegmentsView(global::System.Drawing.RectangleF bounds) : base(new CGRect(bounds.X, bounds.Y, bounds.Width, bounds.Height))
		{
		}

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CashEquitySummarySegmentsView(global::System.IntPtr handle) : base(handle)
		{
		}

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CashEquitySummarySegmentsView(CGRect frame) : base(frame)
		{
		}

        /// <summary>
        /// Outlets are set-only: the loader pushes each view in, and the class reads the private
        /// field directly.
        /// </summary>
        [Outlet]
        CiLabel BookCostLabel
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { bookCostLabel = value; }
        }

        [Outlet]
        CiLabel BookCostValue
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { bookCostValue = value; }
        }

        [Outlet]
        UIView CurrentContainerSeparator
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { currentContainerSeparator = value; }
        }

        [Outlet]
        CiLabel CurrentLabel
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { currentLabel = value; }
        }

        [Outlet]
        CiLabel CurrentValue
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { currentValue = value; }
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
        UIView TotalMarketSeparator
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { totalMarketSeparator = value; }
        }

        [Outlet]
        CiLabel TotalMarketValue
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { totalMarketValue = value; }
        }

        [Outlet]
        CiLabel TotalMarketValueLabel
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { totalMarketValueLabel = value; }
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void SetColors()
        {
            // Only heading texts are assigned here. The label named current gets the total-cost
            // heading, not a current-value one.
            this.currentLabel.Text = LocalizationStrings.TotalCostHeading;
            this.pnLLabel.Text = LocalizationStrings.OpenPnLHeading;
            this.bookCostLabel.Text = LocalizationStrings.BookCostHeading;
            this.totalMarketValueLabel.Text = LocalizationStrings.ValueHeading;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void ApplyStyle(bool animate = false)
        {
            base.ApplyStyle(animate);

            // Base styling always runs. The separator animation is added only when animate is
            // true, and the default of false leaves the separators still.
            if (animate)
            {
                this.AnimateSeparators();
            }
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Initialize()
        {
            this.SetValuesStyle();
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Bind()
        {
            // The view-model type is CashEquitySummary, so every path below resolves against that
            // type's properties.
            var bindingSet = this.CreateBindingSet<CashEquitySummarySegmentsView, CashEquitySummary>();
            // "CurrencyColor" is a named value converter applied to the amount on its way to the
            // label; the total cost, open P&L and book cost figures all use it.
            bindingSet.Bind(this.currentValue).To(vm => vm.TotalCost.Amount).WithConversion("CurrencyColor");
            bindingSet.Bind(this.pnLValue).To(vm => vm.OpenPL.Amount).WithConversion("CurrencyColor");
            bindingSet.Bind(this.bookCostValue).To(vm => vm.BookCost.Amount).WithConversion("CurrencyColor");
            // Market value is bound with no converter, so its amount reaches the label without the
            // CurrencyColor step.
            bindingSet.Bind(this.totalMarketValue).To(vm => vm.TotalMarketValue.Amount);

            // BindVisible targets the view's visibility, and the "Visibility" converter turns the
            // model's Seperator value into a shown or hidden state.
            bindingSet.Bind(this.currentContainerSeparator).For(v => v.BindVisible()).To(vm => vm.CurrentContainer.Seperator).WithConversion("Visibility");
            bindingSet.Bind(this.totalMarketSeparator).For(v=>v.BindVisible())
                .To(vm=>vm.TotalMarketValueContainer.Seperator).WithConversion("Visibility");
            // The bindings in the set attach only when Apply is called; without it the labels
            // never follow the model.
            bindingSet.Apply();
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ReleaseDesignerOutlets()
        {
        }
    }
}
