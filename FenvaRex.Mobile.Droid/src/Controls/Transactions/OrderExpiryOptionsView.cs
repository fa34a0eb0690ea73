/*
 * Specialises the generic expiry options control for order applicability, adding nothing beyond
 * the base view's layout. Enabling or disabling it also switches the date entry and segmented
 * control. Its bindings turn time selection off and tie the date entry's visibility to the chosen
 * expiry type and its text to the UTC expiry date.
 */
using System;
using System.ComponentModel;
using Android.Content;
using Android.Util;
using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Converters.Order;
using FenvaRex.Mobile.Core.Options.Interfaces;
using FenvaRex.Mobile.Droid.ContextHolder;
using FenvaRex.Mobile.Droid.Converters.Transactions;
using MvvmCross.Binding.BindingContext;

namespace FenvaRex.Mobile.Droid.Controls.Transactions
{
    [DesignTimeVisible(true)]
    public class OrderExpiryOptionsView : ExpiryOptionsViewBase<OrderApplicability>
    {
        public OrderExpiryOptionsView(Context context, IAttributeSet attrs)
            : base(context, attrs) { }

        /// <summary>
        /// Constructor used by the Xamarin runtime when wrapping an existing Java object.
        /// </summary>
        protected OrderExpiryOptionsView(IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public override bool Enabled
        {
            get => base.Enabled;
            set
            {
                // Passing the flag to both children stops them from staying interactive while the
                // view itself is disabled.
                base.Enabled = value;
                ExpiryDateEntry.Enabled = value;
                ExpirySegmentedControl.Enabled = value;
            }
        }

        protected override void ApplyBindings(MvxFluentBindingDescriptionSet<ExpiryOptionsViewBase<OrderApplicability>, IExpirationTypeOption<OrderApplicability>> set)
        {
            base.ApplyBindings(set);
            
            // Turned off after the base bindings are applied, so only a date is offered.
            TimeSelectionEnabled = false;

            #region Date

            // Whether the date entry shows depends on how the converter maps the selected expiry
            // type to a visibility.
            set.Bind(ExpiryDateEntry)
                .For(x => x.Visibility)
                .To(po => po.ExpiryType)
                .WithConversion<OrderApplicabilityToVisibleDroidConverter>();

            // The entry's text shows ExpiryDateTimeUtc as a general date string.
            set.Bind(ExpiryDateEntry.EditText)
                .To(po => po.ExpiryDateTimeUtc)
                .WithConversion<ExpirationDateToGeneralDateStringConverter>();

            #endregion
        }
    }
}
