/*
 * An order summary table for cash equities that adds a "value of shares" row to the shared
 * CashEquityOrderSummaryViewBase. It picks its own layout, finds the row's title and value views
 * after the base finds its views, and sets the localized title before the base fills its one-time
 * values. It then creates a separate binding set, typed to ICashEquityOrderSummaryV2PO, that binds
 * the value text after the base bindings are applied.
 */
using System;
using System.Linq.Expressions;
using Android.Content;
using Android.Runtime;
using Android.Util;
using FenvaRex.Domain.TransitionalModel.ComCode;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Providers.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Services.Themes;
using FenvaRex.Mobile.Core.Spotlight.Interfaces;
using FenvaRex.Mobile.Droid.Controls.Transactions.Base;
using FenvaRex.Mobile.Droid.Converters.IndexTicket;
using FenvaRex.Mobile.Droid.Converters.Util;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.UILibrary;
using MvvmCross.Binding.BindingContext;
using SOLRIRO.TradeTicketV2.Application.PresentationObjects.Interfaces;

namespace FenvaRex.Mobile.Droid.Controls.Transactions
{
    [Register("fenvarex.mobile.droid.controls.CashEquityOrderSummaryTable")]
    public class CashEquityOrderSummaryTable : CashEquityOrderSummaryViewBase
    {
        CiTextView _valueOfSharesTitleTextView;
        CiTextView _valueOfSharesValueTextView;

        public CashEquityOrderSummaryTable(Context context) : base(context)
        {
        }

        public CashEquityOrderSummaryTable(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public CashEquityOrderSummaryTable(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        public CashEquityOrderSummaryTable(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(
            context, attrs, defStyleAttr, defStyleRes)
        {
        }

        public CashEquityOrderSummaryTable(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(
            javaReference, transfer)
        {
        }

        protected override int LayoutId => Resource.Layout.cash_equity_summary_list;

        /// <summary>
        /// The base lookup runs first, and this adds the two views for the value-of-shares row.
        /// </summary>
        protected override void InitializeViews()
        {
            base.InitializeViews();

            _valueOfSharesTitleTextView = FindViewById<CiTextView>(Resource.Id.value_of_shares_txt);
            _valueOfSharesValueTextView = FindViewById<CiTextView>(Resource.Id.value_of_shares_value_txt);
        }

        /// <summary>
        /// With no DataContext the method returns at once, so neither this title nor the base
        /// one-time values are set.
        /// </summary>
        protected override void AssignOneTimeValues()
        {
            if (DataContext == null) return;

            // The title comes from the localization key TradeConfirmationValueOfShares and is set
            // once, not bound.
            _valueOfSharesTitleTextView.Text = DataContext.LocalizationProvider["TradeConfirmationValueOfShares"];

            base.AssignOneTimeValues();
        }

        /// <summary>
        /// The base bindings are built and applied first; this second set binds only the
        /// value-of-shares text.
        /// </summary>
        protected override void CreateBinding()
        {
            base.CreateBinding();

            var set = this.CreateBindingSet<CashEquityOrderSummaryTable, ICashEquityOrderSummaryV2PO>();

            set.Bind(_valueOfSharesValueTextView).For(v => v.Text).To(vm => vm.ValueOfShares);

            set.Apply();
        }
    }
}
