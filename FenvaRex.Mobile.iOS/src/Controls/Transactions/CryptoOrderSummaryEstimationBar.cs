/*
 * Builds a summary bar for crypto orders entirely in code. It has three caption and value rows
 * (estimated, fees, total), then a separator line, and a fixed overall height. Initialize creates
 * the seven views and then lays them out through AddConstraints. Bind overrides the base step and
 * ties the captions once and the values continuously to a CryptoOrderSummaryBarViewModel. Both
 * overrides dereference the label fields, which stay null until Initialize creates them.
 */
namespace FenvaRex.Mobile.iOS.Controls.Transactions
{
    using System;
    using System.Drawing;
    using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
    using FenvaRex.Mobile.iOS.Controls.Transactions.Base;
    using FenvaRex.Mobile.iOS.Extensions;
    using FenvaRex.Mobile.iOS.UILibrary;
    using CoreGraphics;
    using Foundation;
    using MvvmCross.Binding.BindingContext;
    using UIKit;

    public class CryptoOrderSummaryEstimationBar : OrderSummaryViewBase
    {
        /// <summary>
        /// Each row pairs a caption, held in the placeholder field, with a value label. The
        /// constraints put the caption on the left and the value on the right.
        /// </summary>
        CiLabel _estimatedLabel;
        CiLabel _estimatedPlaceholderLabel;
        CiLabel _feesLabel;
        CiLabel _feesPlaceholderLabel;
        CiLabel _totalLabel;
        CiLabel _totalPlaceholderLabel;
        UIView _separatorView;

        public CryptoOrderSummaryEstimationBar()
        {
        }

        public CryptoOrderSummaryEstimationBar(RectangleF bounds) : base(bounds)
        {
        }

        public CryptoOrderSummaryEstimationBar(IntPtr handle)
        : base(handle)
        {
        }

        protected override void Initialize()
        {
            // Base initialization runs first. AddConstraints has to come after the seven creation
            // lines, because every constraint it builds refers to these fields.
            base.Initialize();

            _estimatedPlaceholderLabel = new CiLabel();
            _estimatedLabel = new CiLabel();
            _feesPlaceholderLabel = new CiLabel();
            _feesLabel = new CiLabel();
            _totalPlaceholderLabel = new CiLabel();
            _totalLabel = new CiLabel();
            _separatorView = new UIView();

            AddConstraints();
        }

        protected override void Bind()
        {
            base.Bind();

            var set = this.CreateBindingSet<CryptoOrderSummaryEstimationBar, CryptoOrderSummaryBarViewModel>();
            // The captions bind OneTime, so their text is read only once, when the set is applied.
            // The value labels use the default mode and follow later changes in the view model.
            set.Bind(_estimatedPlaceholderLabel).To(a => a.EstimatedText).Mode(MvvmCross.Binding.MvxBindingMode.OneTime);
            set.Bind(_estimatedLabel).To(a => a.EstimatedValueFormatted);

            set.Bind(_feesPlaceholderLabel).To(a => a.FeesText).Mode(MvvmCross.Binding.MvxBindingMode.OneTime);
            set.Bind(_feesLabel).To(a => a.FeesValueFormatted);

            set.Bind(_totalPlaceholderLabel).To(a => a.TotalText).Mode(MvvmCross.Binding.MvxBindingMode.OneTime);
            set.Bind(_totalLabel).To(a => a.TotalValueFormatted);

            // None of the six bindings take effect until Apply is called.
            set.Apply();
        }

        /// <summary>
        /// Lays out two columns. Captions share the left edge that starts at the view's left
        /// margin, and values share the right edge that starts at its right margin. Each value is
        /// centred vertically on its caption. Each caption row sits directly under the previous one
        /// with no gap.
        /// </summary>
        private void AddConstraints()
        {
            // Estimated placeholder label constraints.
            // The left column starts at this view's left margin; the fees and total captions below
            // align their left edges to this one.
            AddLayoutConstraint(NSLayoutConstraint.Create(_estimatedPlaceholderLabel, NSLayoutAttribute.LeftMargin, NSLayoutRelation.Equal,
                this, NSLayoutAttribute.LeftMargin, 1f, 0f));

            // Estimated value label constraints.
            AddLayoutConstraint(NSLayoutConstraint.Create(_estimatedLabel, NSLayoutAttribute.Right, NSLayoutRelation.Equal,
                this, NSLayoutAttribute.RightMargin, 1f, 0f));
            // Centring each value on its caption keeps it on that caption's row, so only the
            // captions need vertical positions.
            AddLayoutConstraint(NSLayoutConstraint.Create(_estimatedLabel, NSLayoutAttribute.CenterY, NSLayoutRelation.Equal,
                _estimatedPlaceholderLabel, NSLayoutAttribute.CenterY, 1f, 0f));

            // Fees placeholder label constraints.
            AddLayoutConstraint(NSLayoutConstraint.Create(_feesPlaceholderLabel, NSLayoutAttribute.Left, NSLayoutRelation.Equal,
                _estimatedPlaceholderLabel, NSLayoutAttribute.Left, 1f, 0f));
            AddLayoutConstraint(NSLayoutConstraint.Create(_feesPlaceholderLabel, NSLayoutAttribute.Top, NSLayoutRelation.Equal,
                _estimatedPlaceholderLabel, NSLayoutAttribute.Bottom, 1f, 0f));

            // Fees value label constraints.
            AddLayoutConstraint(NSLayoutConstraint.Create(_feesLabel, NSLayoutAttribute.Right, NSLayoutRelation.Equal,
                _estimatedLabel, NSLayoutAttribute.Right, 1f, 0f));
            AddLayoutConstraint(NSLayoutConstraint.Create(_feesLabel, NSLayoutAttribute.CenterY, NSLayoutRelation.Equal,
                _feesPlaceholderLabel, NSLayoutAttribute.CenterY, 1f, 0f));

            // Total placeholder label constraints.
            AddLayoutConstraint(NSLayoutConstraint.Create(_totalPlaceholderLabel, NSLayoutAttribute.Left, NSLayoutRelation.Equal,
                _feesPlaceholderLabel, NSLayoutAttribute.Left, 1f, 0f));
            AddLayoutConstraint(NSLayoutConstraint.Create(_totalPlaceholderLabel, NSLayoutAttribute.Top, NSLayoutRelation.Equal,
                _feesPlaceholderLabel, NSLayoutAttribute.Bottom, 1f, 0f));
            // Only the total caption gets a width relation. The estimated and fees captions keep
            // their own sizes.
            AddLayoutConstraint(NSLayoutConstraint.Create(_totalPlaceholderLabel, NSLayoutAttribute.Width, NSLayoutRelation.Equal,
                _feesPlaceholderLabel, NSLayoutAttribute.Width, 1f, 0f));

            // Total value label constraints.
            AddLayoutConstraint(NSLayoutConstraint.Create(_totalLabel, NSLayoutAttribute.Right, NSLayoutRelation.Equal,
                _feesLabel, NSLayoutAttribute.Right, 1f, 0f));
            AddLayoutConstraint(NSLayoutConstraint.Create(_totalLabel, NSLayoutAttribute.CenterY, NSLayoutRelation.Equal,
                _totalPlaceholderLabel, NSLayoutAttribute.CenterY, 1f, 0f));

            // Separator view constraints.
            AddLayoutConstraint(NSLayoutConstraint.Create(_separatorView, NSLayoutAttribute.Left, NSLayoutRelation.Equal,
                _totalPlaceholderLabel, NSLayoutAttribute.Left, 1f, 0f));
            AddLayoutConstraint(NSLayoutConstraint.Create(_separatorView, NSLayoutAttribute.Right, NSLayoutRelation.Equal,
                _totalLabel, NSLayoutAttribute.Right, 1f, 0f));
            AddLayoutConstraint(NSLayoutConstraint.Create(_separatorView, NSLayoutAttribute.Top, NSLayoutRelation.Equal,
                _totalPlaceholderLabel, NSLayoutAttribute.Bottom, 1f, 0f));
            // The thickness comes from the style sheet's line thickness through LineHeight. It has
            // no second item, so it depends on no other view.
            AddLayoutConstraint(NSLayoutConstraint.Create(_separatorView, NSLayoutAttribute.Height, NSLayoutRelation.Equal,
                null, NSLayoutAttribute.NoAttribute, 1f, StyleSheetService.LineHeight(StyleSheetService.LineThickness)));
            // This is the only vertical tie to the bar itself, so the rows chain upward from here.
            // The separator's bottom is 20 points above the bar's bottom, the total caption rests
            // on the separator, fees rests on total, and estimated rests on fees. Nothing pins the
            // first row to the top. Because the bar is fixed at 168 points tall, any space above
            // the estimated row is whatever the rows, the separator and the 20-point inset leave
            // over.
            AddLayoutConstraint(NSLayoutConstraint.Create(_separatorView, NSLayoutAttribute.Bottom, NSLayoutRelation.Equal,
                this, NSLayoutAttribute.Bottom, 1f, -20f));

            // Estimation bar constraints.
            AddLayoutConstraint(NSLayoutConstraint.Create(this, NSLayoutAttribute.Height, NSLayoutRelation.Equal,
                null, NSLayoutAttribute.NoAttribute, 1f, 168f));
        }
    }
}
