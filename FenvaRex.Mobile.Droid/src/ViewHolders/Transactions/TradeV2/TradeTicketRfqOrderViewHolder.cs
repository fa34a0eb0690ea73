/*
 * A trade-ticket section for a quantity-only RFQ order, built on an asynchronous view-holder base.
 * InitializeFields looks up the quantity input and market-status overlay. SetupViewProperties sets
 * the input's localized title and placeholder from the data context's LocalizationProvider. Bind
 * connects the input and overlay to a TradeTicketCashEquityRfqOrderPO. A non-null
 * NonTradableMarketStatusPO shows the overlay and hides the quantity input.
 */
using Android.Views;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Droid.Converters.Common;
using FenvaRex.Mobile.Droid.Controls;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.UILibrary.TextInputs;
using FenvaRex.Mobile.Droid.ViewHolders.Base;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Extensions;
using System;
using SOLRIRO.TradeTicketV2.Application.Factories.PresentationObjects;
using Android.Content;

namespace FenvaRex.Mobile.Droid.ViewHolders.Transactions.TradeV2
{
    public class TradeTicketRfqOrderViewHolder : AsyncViewHolderBase
    {
        private CiDecimalTextInput _quantityEntry;
        private TradeTicketMarketStatusView _overlayView;

        public TradeTicketRfqOrderViewHolder(View itemView, IMvxAndroidBindingContext bindingContext, Context context, int contentLayoutId, Action viewHolderInflateFinishedAction)
            : base(itemView, bindingContext, viewHolderInflateFinishedAction, context, contentLayoutId)
        {
        }

        protected TradeTicketRfqOrderViewHolder(IntPtr handle, Android.Runtime.JniHandleOwnership ownership) : base(handle, ownership)
        {
        }

        protected override void SetupViewProperties()
        {
            // A DataContext that is null or not a POBase is skipped silently, leaving the title
            // and placeholder unset.
            if (DataContext is POBase po)
            {
                var localizationProvider = po.LocalizationProvider;
                _quantityEntry.Title = localizationProvider["TradeTicketV2_Quantity"];
                _quantityEntry.Placeholder = localizationProvider["TradeTicketV2_NumberOfSharesPlaceholder"];
            }
        }

        protected override void Bind()
        {
            // The set is typed to the RFQ order PO, a narrower type than the POBase checked in
            // SetupViewProperties.
            MvxFluentBindingDescriptionSet<TradeTicketRfqOrderViewHolder, TradeTicketCashEquityRfqOrderPO> set = this.CreateBindingSet<TradeTicketRfqOrderViewHolder, TradeTicketCashEquityRfqOrderPO>();
            // No mode is given for these quantity bindings, so each uses the binding's default
            // mode. Value, error text, allowed decimal places and enabled state all track the PO.
            set.Bind(_quantityEntry).For(v => v.DecimalValue).To(po => po.Quantity);
            set.Bind(_quantityEntry).For(p => p.Error).To(po => po.QuantityError);
            set.Bind(_quantityEntry).For(v => v.MaxDecimalPlaces).To(po => po.QuantityDecimalPlaces);
            set.Bind(_quantityEntry).For(v => v.Enabled).To(po => po.EditEnabled);
            // The same status object drives the overlay and the input through a null-check
            // converter and its inverted form, so the two views take opposite visibility.
            set.Bind(_overlayView).For(v => v.BindVisible()).To(po => po.NonTradableMarketStatusPO).WithConversion<ObjectIsNullToVisibilityInvertedConverter>();
            set.Bind(_quantityEntry).For(v => v.BindVisible()).To(po => po.NonTradableMarketStatusPO).WithConversion<ObjectIsNullToVisibilityConverter>();
            // The overlay also receives the status PO as its view model, so it renders whatever
            // that object describes.
            set.Bind(_overlayView).For(v => v.ViewModel).To(po => po.NonTradableMarketStatusPO);
            set.Apply();
        }

        /// <summary>
        /// Bind and SetupViewProperties dereference both fields set here, so this must run before
        /// either of them.
        /// </summary>
        protected override void InitializeFields()
        {
            _quantityEntry = ItemView.FindViewById<CiDecimalTextInput>(Resource.Id.tradeTicketQuantityEntry);
            _overlayView = ItemView.FindViewById<TradeTicketMarketStatusView>(Resource.Id.tradeTicketOverlayView);
        }
    }
}
