/*
 * Shows a closed order as a recycler row. The constructor looks up the row's text views and
 * separator once, then waits to bind until the row gets its IClosedOrderPO data context. Market
 * name, details and executed date are read once through converters. The status binding is one-way,
 * so later changes still reach the view. Subclasses add to the row by overriding InitializeViews
 * and Bind.
 */
using Android.Views;
using FenvaRex.Mobile.Core.Converters.Common;
using FenvaRex.Mobile.Core.Converters.Date;
using FenvaRex.Mobile.Core.Converters.OrderHistory;
using FenvaRex.Mobile.Core.Converters.Portfolio;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.PresentationObjects.Portfolio.Interfaces;
using FenvaRex.Mobile.Core.StateManagers;
using FenvaRex.Mobile.Droid.Converters.Base;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.UILibrary;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using System;

namespace FenvaRex.Mobile.Droid.ViewHolders.Transactions.Orders
{
    public class OrderClosedViewHolder : MvxRecyclerViewHolder
    {
        private CiTextView _marketNameValueTextView;
        private CiTextView _detailsLabelTextView;
        private CiTextView _executedDateValueTextView;
        private CiTextView _orderStatusValueTextView;
        private View _separatorView;

        public OrderClosedViewHolder(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
            Initialize();
        }

        /// <summary>
        /// The Android runtime uses this constructor to wrap an existing Java peer; it skips
        /// Initialize, so no views are looked up on this path.
        /// </summary>
        protected OrderClosedViewHolder(System.IntPtr handle, global::Android.Runtime.JniHandleOwnership ownership)
            : base(handle, ownership)
        {
        }

        private void Initialize()
        {
            // Views are found before the delayed block is set up because Bind reads these fields
            // when it runs.
            InitializeViews();
            // DelayBind runs the callback once a data context is available, so the converters
            // receive a real presentation object instead of null.
            this.DelayBind(() =>
            {
                var set = this.CreateBindingSet<OrderClosedViewHolder, IClosedOrderPO>();

                // The separator colour is set inside the deferred block, before the bindings are
                // applied.
                AssignOneTimeValues();

                Bind(set);
                set.Apply();
            });
        }

        /// <summary>
        /// Runs from the constructor; overrides must call the base so the shared fields are set
        /// before Bind uses them.
        /// </summary>
        protected virtual void InitializeViews()
        {
            _marketNameValueTextView = ItemView.FindViewById<CiTextView>(Resource.Id.marketNameValueTextView);
            _detailsLabelTextView = ItemView.FindViewById<CiTextView>(Resource.Id.detailsTextView);
            _executedDateValueTextView = ItemView.FindViewById<CiTextView>(Resource.Id.executedDateValueTextView);
            _orderStatusValueTextView = ItemView.FindViewById<CiTextView>(Resource.Id.orderStatusValueTextView);
            _separatorView = ItemView.FindViewById<View>(Resource.Id.separatorLineView);
        }

        protected virtual void Bind(MvxFluentBindingDescriptionSet<OrderClosedViewHolder, IClosedOrderPO> set)
        {
            // The converter gets a parameter naming DirectionStateManager and styled text index 1.
            set.Bind(_marketNameValueTextView)
                .For(v => v.FormattedText)
                .To(po => po.FormattedTextMarketName)
                .WithConversion<FormattedTextConverter>(new SingleValueParameter
                {
                    StateManagerType = typeof(DirectionStateManager),
                    StyledTextIndex = 1
                })
                .OneTime();

            // Binds the whole presentation object, so the converter gets every property it needs
            // in a single value.
            set.Bind(_detailsLabelTextView)
                .For(v => v.FormattedText)
                .To(po => po)
                .WithConversion<ClosedOrderDetailsToFormattedTextConverter>()
                .OneTime();

            set.Bind(_executedDateValueTextView)
                .For(v => v.Text)
                .To(po => po.CreatedDateTimeUtc)
                .WithConversion<DateTimeToStringConverter>()
                .OneTime();

            // Unlike the other bindings this one is OneWay, so status changes raised by the
            // presentation object refresh the text.
            set.Bind(_orderStatusValueTextView)
                .For(v => v.Text)
                .To(po => po)
                .WithConversion<OrderStatusToStringConverter>()
                .OneWay();
        }

        private void AssignOneTimeValues()
        {
            _separatorView.SetBackgroundColor("underlineColor");
        }
    }
}
