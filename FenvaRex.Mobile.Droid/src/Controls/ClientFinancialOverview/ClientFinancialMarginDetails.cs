/*
 * Abstract base that makes each margin details variant a ConstraintLayout owning an MvvmCross
 * binding context. The view model is typed to the interface, so callers can assign one to any
 * variant.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using AndroidX.ConstraintLayout.Widget;
using FenvaRex.Mobile.Core.ViewModels.ClientFinancialOverview.Interfaces;
using MvvmCross.Binding.BindingContext;

namespace FenvaRex.Mobile.Droid.Controls.ClientFinancialOverview
{
    public abstract class ClientFinancialMarginDetails : ConstraintLayout, IMvxBindingContextOwner
    {
        /// <summary>
        /// Virtual so subclasses can supply their own storage.
        /// </summary>
        public virtual IMvxBindingContext BindingContext { get; set; }
        public abstract IClientFinancialOverviewViewModel DataContext { get; set; }
        protected ClientFinancialMarginDetails(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        protected ClientFinancialMarginDetails(Context context) : base(context)
        {
        }
    }
}
