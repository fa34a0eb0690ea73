/*
 * An estimation bar for crypto order summaries with three title-and-value rows for the estimated
 * value, the fees and the total, plus a separator. It supplies its own layout and finds all seven
 * views without calling the base lookup. After the base one-time values are assigned, the
 * separator is coloured from the "separatorColor" theme key. CreateBinding builds a single binding
 * set, typed to ICryptoOrderSummaryV2PO, that binds both the labels and the values, and it does
 * not call the base CreateBinding.
 */
using System;
using System.Linq.Expressions;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using FenvaRex.Domain.TransitionalModel.ComCode;
using FenvaRex.Mobile.Core.Providers.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Services.Themes;
using FenvaRex.Mobile.Core.Spotlight.Interfaces;
using FenvaRex.Mobile.Core.Theme;
using FenvaRex.Mobile.Droid.Controls.Transactions.Base;
using FenvaRex.Mobile.Droid.Converters.IndexTicket;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.UILibrary;
using FenvaRex.Mobile.Spotlight.Constants;
using MvvmCross.Binding.BindingContext;
using MvvmCross.WeakSubscription;
using SOLRIRO.TradeTicketV2.Application.PresentationObjects.Interfaces;

namespace FenvaRex.Mobile.Droid.Controls.Transactions
{
    [Register("fenvarex.mobile.droid.controls.CryptoOrderSummaryEstimationBar")]
    public class CryptoOrderSummaryEstimationBar : OrderSummaryViewBase
    {
        private CiTextView _estimatedTitleTextView;
        private CiTextView _estimatedValueTextView;
        private CiTextView _feesTitleTextView;
        private CiTextView _feesValueTextView;
        private CiTextView _totalTitleTextView;
        private CiTextView _totalValueTextView;
        private View _separatorView;

        public CryptoOrderSummaryEstimationBar(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(
            javaReference, transfer)
        {
        }

        public CryptoOrderSummaryEstimationBar(Context context) : base(context)
        {
        }

        public CryptoOrderSummaryEstimationBar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public CryptoOrderSummaryEstimationBar(Context context, IAttributeSet attrs, int defStyleAttr) : base(context,
            attrs, defStyleAttr)
        {
        }

        public CryptoOrderSummaryEstimationBar(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) :
            base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        protected override int LayoutId => Resource.Layout.crypto_order_summary_estimation_bar;
        
        /// <summary>
        /// The base InitializeViews is not called, so only these seven views are looked up here.
        /// </summary>
        protected override void InitializeViews()
        {
            _estimatedTitleTextView = FindViewById<CiTextView>(Resource.Id.estimated_cost_title_txt);
            _estimatedValueTextView = FindViewById<CiTextView>(Resource.Id.estimated_cost_value_txt);
            _feesTitleTextView = FindViewById<CiTextView>(Resource.Id.fees_title_txt);
            _feesValueTextView = FindViewById<CiTextView>(Resource.Id.fee_value_txt);
            _separatorView = FindViewById<View>(Resource.Id.separator_view);
            _totalTitleTextView = FindViewById<CiTextView>(Resource.Id.total_title_txt);
            _totalValueTextView = FindViewById<CiTextView>(Resource.Id.total_value_txt);
        }

        /// <summary>
        /// The base values are assigned first, and then the separator colour is set.
        /// </summary>
        protected override void AssignOneTimeValues()
        {
            base.AssignOneTimeValues();

            // The colour comes from the theme key through an extension method, not from a fixed
            // value.
            _separatorView.SetBackgroundColor("separatorColor");
        }
        
        /// <summary>
        /// Unlike the cash-equity table, the titles here are bound instead of set once. The base
        /// CreateBinding is not called, so this set holds every binding for the bar.
        /// </summary>
        protected override void CreateBinding()
        {
            var set = this.CreateBindingSet<CryptoOrderSummaryEstimationBar, ICryptoOrderSummaryV2PO>();

            set.Bind(_estimatedValueTextView).For(v => v.Text).To(po => po.EstimatedValue);
            set.Bind(_estimatedTitleTextView).For(v => v.Text).To(po => po.EstimatedValueLabel);
            set.Bind(_feesValueTextView).For(v => v.Text).To(po => po.FeesValue);
            // The fees and total titles are marked OneWay; the other four bindings keep the
            // default mode.
            set.Bind(_feesTitleTextView).For(v => v.Text).To(po => po.FeesValueLabel).OneWay();
            set.Bind(_totalValueTextView).For(v => v.Text).To(po => po.TotalValue);
            set.Bind(_totalTitleTextView).For(v => v.Text).To(po => po.TotalValueLabel).OneWay();

            set.Apply();
        }
    }
}
