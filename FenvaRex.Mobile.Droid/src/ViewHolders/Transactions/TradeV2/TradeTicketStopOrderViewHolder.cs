/*
 * A trade-ticket section for a stop-limit cash-equity order, built on an asynchronous view-holder
 * base. InitializeFields looks up the price and quantity inputs, the good-until expiry view, the
 * market-status overlay and the content container. SetupViewProperties sets localized titles and
 * placeholders for the two inputs. Bind ties the views to a
 * TradeTicketCashEquityStopLimitOrderPOBase: value, error, precision and enabled state for both
 * inputs, a hint for quantity, and a data context and enabled flag for the expiry view. A non-null
 * NonTradableMarketStatusPO swaps the whole content container for the overlay.
 */
using Android.Views;
using Android.Widget;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Droid.Converters.Common;
using FenvaRex.Mobile.Droid.Controls;
using FenvaRex.Mobile.Droid.Controls.Transactions;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.UILibrary.TextInputs;
using FenvaRex.Mobile.Droid.ViewHolders.Base;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Extensions;
using System;
using SOLRIRO.TradeTicketV2.Application.PresentationObjects.Base;
using Android.Content;

namespace FenvaRex.Mobile.Droid.ViewHolders.Transactions.TradeV2
{
    public class TradeTicketStopOrderViewHolder : AsyncViewHolderBase
	{
		private CiDecimalTextInput _priceEntry;
		private CiDecimalTextInput _quantityEntry;
		private OrderExpiryOptionsView _goodUntilView;
		private TradeTicketMarketStatusView _overlayView;
		private LinearLayout _contentContainer;

        public TradeTicketStopOrderViewHolder(View itemView, IMvxAndroidBindingContext bindingContext, Context context, int contentLayoutId, Action viewHolderInflateFinishedAction)
            : base(itemView, bindingContext, viewHolderInflateFinishedAction, context, contentLayoutId)
        {
        }

        protected TradeTicketStopOrderViewHolder(IntPtr handle, Android.Runtime.JniHandleOwnership ownership) : base(handle, ownership)
        {
        }

        protected override void SetupViewProperties()
		{
			// Checks the same base type that Bind uses. Any other or null DataContext leaves both
			// inputs without titles or placeholders.
			if (DataContext is TradeTicketCashEquityStopLimitOrderPOBase po)
			{
				var localizationProvider = po.LocalizationProvider;
				_priceEntry.Title = localizationProvider["TradeTicketV2StopLimit_Price"];
				_priceEntry.Placeholder = localizationProvider["TradeTicketV2StopLimit_PricePlaceholder"];
                _quantityEntry.Title = localizationProvider["TradeTicketV2_Quantity"];
                _quantityEntry.Placeholder = localizationProvider["TradeTicketV2_NumberOfSharesPlaceholder"];
			}
		}

		protected override void Bind()
		{
			MvxFluentBindingDescriptionSet<TradeTicketStopOrderViewHolder, TradeTicketCashEquityStopLimitOrderPOBase> set = this.CreateBindingSet<TradeTicketStopOrderViewHolder, TradeTicketCashEquityStopLimitOrderPOBase>();
			// Quantity bindings use default modes and mirror the PO's value, validation error,
			// decimal limit and edit permission.
			set.Bind(_quantityEntry).For(v => v.DecimalValue).To(po => po.Quantity);
			set.Bind(_quantityEntry).For(p => p.Error).To(po => po.QuantityError);
			set.Bind(_quantityEntry).For(v => v.MaxDecimalPlaces).To(po => po.QuantityDecimalPlaces);
			set.Bind(_quantityEntry).For(v => v.Enabled).To(po => po.EditEnabled);
            // Only the quantity input gets a bound hint; the price input has only its static
            // placeholder.
            set.Bind(_quantityEntry).For(v => v.Hint).To(po => po.QuantityHint);

			// The price input uses its own decimal limit, PriceDecimalPlaces, separate from the
			// quantity one, but shares EditEnabled. Disabling edits therefore locks price,
			// quantity and expiry together.
			set.Bind(_priceEntry).For(v => v.DecimalValue).To(po => po.Price);
			set.Bind(_priceEntry).For(p => p.Error).To(po => po.PriceError);
			set.Bind(_priceEntry).For(p => p.MaxDecimalPlaces).To(po => po.PriceDecimalPlaces);
            set.Bind(_priceEntry).For(p => p.Enabled).To(po => po.EditEnabled);

			// The expiry view's DataContext is the option object rather than the order PO, so its
			// own bindings resolve against OrderExpirationTypeOption.
			set.Bind(_goodUntilView).For(v => v.DataContext).To(po => po.OrderExpirationTypeOption);
            set.Bind(_goodUntilView).For(v => v.Enabled).To(po => po.EditEnabled);

			// The overlay and the content container are driven by a null-check converter and its
			// inverted form on one status object. A non-tradable status hides price, quantity and
			// expiry at once, since they sit inside the container.
			set.Bind(_overlayView).For(v => v.BindVisible()).To(po => po.NonTradableMarketStatusPO).WithConversion<ObjectIsNullToVisibilityInvertedConverter>();
            set.Bind(_contentContainer).For(v => v.BindVisible()).To(po => po.NonTradableMarketStatusPO).WithConversion<ObjectIsNullToVisibilityConverter>();
			set.Bind(_overlayView).For(v => v.ViewModel).To(po => po.NonTradableMarketStatusPO);

			set.Apply();
		}

		/// <summary>
		/// Bind and SetupViewProperties read every field filled here, so this has to run first. Any
		/// id missing from the content layout leaves a null field.
		/// </summary>
		protected override void InitializeFields()
		{
			_priceEntry = ItemView.FindViewById<CiDecimalTextInput>(Resource.Id.tradeTicketPriceEntry);
			_quantityEntry = ItemView.FindViewById<CiDecimalTextInput>(Resource.Id.tradeTicketQuantityEntry);
			_goodUntilView = ItemView.FindViewById<OrderExpiryOptionsView>(Resource.Id.tradeTicketGoodUntilView);
			_overlayView = ItemView.FindViewById<TradeTicketMarketStatusView>(Resource.Id.tradeTicketOverlayView);
			_contentContainer = ItemView.FindViewById<LinearLayout>(Resource.Id.tradeTicketContentContainer);
		}
	}
}
