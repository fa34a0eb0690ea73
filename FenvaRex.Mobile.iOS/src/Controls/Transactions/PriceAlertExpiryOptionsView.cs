/*
 * The expiry picker for price alerts, typed on AlertExpiry. It differs from the order variant in
 * binding the price-alert footer note, and it adds no picker height for that note.
 */
namespace FenvaRex.Mobile.iOS.Controls.Transactions
{
    using System;
    using FenvaRex.Domain.Enums;
    using FenvaRex.Mobile.Core.Options.Interfaces;
    using Foundation;
    using MvvmCross.Binding.BindingContext;
    using UIKit;

    [Register(nameof(PriceAlertExpiryOptionsView))]
    [System.ComponentModel.DesignTimeVisible(true)]
    public class PriceAlertExpiryOptionsView : ExpiryOptionsViewBase<AlertExpiry>
    {
        public PriceAlertExpiryOptionsView(IntPtr handle) : base(handle)
        {
        }

        /// <summary>
        /// As with orders, ExpiryFooterNote switches between the two bottom-line constraints so
        /// that exactly one of them is active.
        /// </summary>
        protected override bool IsBottomLineToSegmentsConstraintActive => ExpiryFooterNote;
        protected override bool IsBottomLineHeightConstraintActive => !ExpiryFooterNote;

        protected override void ApplyBindings(MvxFluentBindingDescriptionSet<ExpiryOptionsViewBase<AlertExpiry>, IExpirationTypeOption<AlertExpiry>> set)
        {
            base.ApplyBindings(set);

            set.Bind(ExpiryFooterNoteLabel)
                .For(nameof(UILabel.Text))
                .To(option => option.PriceAlertExpiryFooterNote)
                .Mode(MvvmCross.Binding.MvxBindingMode.OneTime);
        }
    }
}
