/*
 * The expiry picker for orders, typed on OrderApplicability. On top of the base setup, it binds
 * the order footer note once and adds extra picker height for that note.
 */
namespace FenvaRex.Mobile.iOS.Controls.Transactions
{
    using System;
    using FenvaRex.Domain.Enums;
    using FenvaRex.Mobile.Core.Options.Interfaces;
    using Foundation;
    using MvvmCross.Binding.BindingContext;
    using UIKit;

    [Register(nameof(OrderExpiryOptionsView))]
    [System.ComponentModel.DesignTimeVisible(true)]
    public class OrderExpiryOptionsView : ExpiryOptionsViewBase<OrderApplicability>
    {
        public OrderExpiryOptionsView(IntPtr handle) : base(handle)
        {
        }

        /// <summary>
        /// With the footer note on, the bottom line is tied to the segments and the fixed height
        /// constraint is off. With it off, the reverse holds, so exactly one of the two constraints
        /// is active.
        /// </summary>
        protected override bool IsBottomLineToSegmentsConstraintActive => ExpiryFooterNote;
        protected override bool IsBottomLineHeightConstraintActive => !ExpiryFooterNote;

        protected override void ApplyBindings(MvxFluentBindingDescriptionSet<ExpiryOptionsViewBase<OrderApplicability>, IExpirationTypeOption<OrderApplicability>> set)
        {
            base.ApplyBindings(set);

            set.Bind(ExpiryFooterNoteLabel)
                .For(nameof(UILabel.Text))
                .To(option => option.OrderOpenExpiryFooterNote)
                .Mode(MvvmCross.Binding.MvxBindingMode.OneTime);
        }

        protected override void InitializeViews()
        {
            base.InitializeViews();

            // The note case uses the same one-line error-label height that the base class uses for
            // AnimationAddedHeight.
            ExpiryDatePicker.AnimationAddedHeightForNote = ExpiryDateErrorLabel.SingleLineHeight;
        }
    }
}
