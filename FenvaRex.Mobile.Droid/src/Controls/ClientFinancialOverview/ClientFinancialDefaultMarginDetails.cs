/*
 * Default margin details view that only supplies its layout to the shared base class and adds no
 * fields, bindings or texts of its own.
 */
using System;
using Android.Content;
using Android.Runtime;
using FenvaRex.Mobile.Droid.Controls.ClientFinancialOverview.Base;
using FenvaRex.Mobile.Droid.Extensions;
using MvvmCross.Binding.BindingContext;

namespace FenvaRex.Mobile.Droid.Controls.ClientFinancialOverview
{
    /// <summary>
    /// Java-side name that Android layouts use to create this view.
    /// </summary>
    [Register("fenvarex.mobile.droid.controls.ClientFinancialDefaultMarginDetails")]
    public class ClientFinancialDefaultMarginDetails : ClientFinancialDefaultMarginDetailsBase
    {
        public ClientFinancialDefaultMarginDetails(Context context) : base(context)
        {
        }

        /// <summary>
        /// Lets the Xamarin.Android runtime wrap an existing Java instance.
        /// </summary>
        protected ClientFinancialDefaultMarginDetails(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        protected override void AttachBindingContextOrDesignMode(Context context)
        {
            this.LayoutAndAttachBindingContextOrDesignMode(context,
                Resource.Layout.ClientFinancialDefaultMarginDetailsView);
        }
    }
}
