/*
 * The cash-equity order summary shown as a bar. It gives the option rows footer-sized label styles
 * and the total section-title styles, and adds a caption label and a bottom spacing constraint of
 * its own. It overrides members declared by CashEquityOrderSummaryViewBase: the layout id, four
 * style properties, and hooks for visible and hidden states, styling and one-time text. The two
 * state hooks differ only in the gap below the total value.
 */
namespace FenvaRex.Mobile.iOS.Controls.Transactions
{
    using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
    using FenvaRex.Mobile.iOS.Controls.Transactions.Base;
    using FenvaRex.Mobile.iOS.Extensions;
    using FenvaRex.Mobile.iOS.UILibrary;
    using Foundation;
    using System;
    using System.Drawing;
    using UIKit;

    [Register(nameof(CashEquityOrderSummaryEstimationBar))]
    public class CashEquityOrderSummaryEstimationBar : CashEquityOrderSummaryViewBase
    {
        #region Outlets
#pragma warning disable 0169, 0414
        [Outlet]
        private CiLabel EstimatedValuesLabel { get; set; }
        [Outlet]
        private UIView TotalSectionSeparator { get; set; }
        [Outlet]
        private NSLayoutConstraint TotalValueBottomConstraint { get; set; }
#pragma warning restore 0169, 0414
        #endregion

        public CashEquityOrderSummaryEstimationBar()
        {
        }

        public CashEquityOrderSummaryEstimationBar(RectangleF bounds) : base(bounds)
        {
        }

        public CashEquityOrderSummaryEstimationBar(IntPtr handle)
            : base(handle)
        {
        }

        public override string LayoutId { get; } = nameof(CashEquityOrderSummaryEstimationBar);

        protected override LabelStyle OptionNameStyle { get; } = LabelStyle.ModalSmallFooter;
        protected override LabelStyle OptionValueStyle { get; } = LabelStyle.ModalSmallFooterValue;

        protected override LabelStyle TotalLabelStyle { get; } = LabelStyle.SectionTitle;
        protected override LabelStyle TotalValueLabelStyle { get; } = LabelStyle.SectionTitleValue;

        /// <summary>
        /// The visible state uses a constant of -18, ten points more than the -8 set for the hidden
        /// state.
        /// </summary>
        public override void SetConstraintsForVisibleState()
        {
            TotalValueBottomConstraint.Constant = -18f;
        }

        public override void SetConstraintsForHiddenState()
        {
            TotalValueBottomConstraint.Constant = -8f;
        }

        /// <summary>
        /// This is the bar's own caption. The option and total labels are styled through the style
        /// properties above.
        /// </summary>
        protected override void ApplyStyle()
        {
            // Here LabelStyle is a value inherited from the base class, not the enum type, since a
            // type name cannot be assigned. The caption takes whatever style that member holds.
            EstimatedValuesLabel.StyleId = LabelStyle;
        }

        protected override void AssignOneTimeValues()
        {
            // The caption text is set once from shared string constants rather than through a
            // binding.
            EstimatedValuesLabel.Text = Constants.CommonStrings.EstimatedOrderStrings;
        }

        private void ReleaseDesignerOutlets()
        {
        }
    }
}
