/*
 * Shows the PriceAlertsView from the inflated content layout and hands it the holder's data
 * context; nothing is bound. The view is found in InitializeFields, given its context in
 * SetupViewProperties, and disposed with the holder.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Views;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Droid.Controls.PriceAlerts;
using FenvaRex.Mobile.Droid.ViewHolders.Base;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace FenvaRex.Mobile.Droid.ViewHolders.Market.Overview
{
    public class PriceAlertsViewHolder : AsyncViewHolderBase
    {
        private PriceAlertsView _priceAlertsView;

        public PriceAlertsViewHolder(View itemView, IMvxAndroidBindingContext bindingContext, Context context, int contentLayoutId) 
            : base(itemView, bindingContext, null, context, contentLayoutId)
        {
        }

        public PriceAlertsViewHolder(IntPtr handle, JniHandleOwnership ownership)
            : base(handle, ownership)
        {
        }

        protected override void Dispose(bool disposing)
        {
            // Null-conditional because the view exists only after InitializeFields has found it.
            _priceAlertsView?.Dispose();
            base.Dispose(disposing);
        }

        protected override void SetupViewProperties()
        {
            // Requires InitializeFields to have run, because _priceAlertsView is dereferenced
            // directly. This is a one-time assignment, not a binding.
            _priceAlertsView.DataContext = DataContext;
        }

        protected override void Bind()
        {
        }

        protected override void InitializeFields()
        {
            _priceAlertsView = ItemView.FindViewById<PriceAlertsView>(Resource.Id.fragment_market_view_pager_container_price_alert);
        }
    }
}
