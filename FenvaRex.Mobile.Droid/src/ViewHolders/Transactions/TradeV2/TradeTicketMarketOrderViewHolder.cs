/*
 * Drives the market-order quantity section of a trade ticket from a market-order presentation
 * object. Bind connects a segmented control for the quantity type and a decimal quantity input to
 * that object, and EditEnabled governs whether either can be edited. A non-tradable market status
 * object switches the row between the quantity input and a status overlay. The same status object
 * is also handed to the overlay as its view model. InitializeFields must run before Bind, because
 * Bind reads the fields it sets.
 */
using Android.Content;
using Android.Runtime;
using Android.Views;
using FenvaRex.Mobile.Droid.Controls;
using FenvaRex.Mobile.Droid.Converters.Common;
using FenvaRex.Mobile.Droid.Extensions.CiDecimalTextInputExtensions;
using FenvaRex.Mobile.Droid.UILibrary;
using FenvaRex.Mobile.Droid.UILibrary.TextInputs;
using FenvaRex.Mobile.Droid.ViewHolders.Base;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using System;
using SOLRIRO.TradeTicketV2.Application.PresentationObjects.Interfaces;

namespace FenvaRex.Mobile.Droid.ViewHolders.Transactions.TradeV2
{
    public class TradeTicketMarketOrderViewHolder : AsyncViewHolderBase
    {
        #region Private Fields
        private CiDecimalTextInput _quantityEntry;
        private CiListSelectorSegmentedControlView _marketOrderSegmentedControl;
        private TradeTicketMarketStatusView _overlayView;
        #endregion

        #region Constructors
        public TradeTicketMarketOrderViewHolder(View itemView, IMvxAndroidBindingContext bindingContext, Context context,
            int contentLayoutId, Action viewHolderInflateFinishedAction)
            : base(itemView, bindingContext, viewHolderInflateFinishedAction, context, contentLayoutId)
        {
        }

        protected TradeTicketMarketOrderViewHolder(IntPtr handle, JniHandleOwnership ownership) : base(handle, ownership)
        {
        }

        #endregion

        #region Protected Methods
        /// <summary>
        /// Nothing is prepared here, since all view state in this holder comes from the bindings in
        /// Bind.
        /// </summary>
        protected override void SetupViewProperties()
        {

        }

        protected override void Bind()
        {
            var set = this.CreateBindingSet<TradeTicketMarketOrderViewHolder, ITradeTicketMarketOrderPO>();

            // The control's segments come from the quantity-type dictionary, and the selected
            // segment is bound to CurrentSegment. The control is visible only when trading by
            // value is available.
            set.Bind(_marketOrderSegmentedControl).For(v => v.SegmentsSource).To(po => po.MarketOrderQuantityTypeDictionary);
            set.Bind(_marketOrderSegmentedControl).For(v => v.CurrentSegment).To(po => po.CurrentSegment);
            set.Bind(_marketOrderSegmentedControl).For(v => v.Enabled).To(po => po.EditEnabled);
            set.Bind(_marketOrderSegmentedControl).For(v => v.BindVisible()).To(po => po.IsTradeByValueAvailable);

            // This extension wires the input's value, error text, allowed decimal places and
            // enabled state in one call.
            set.BindDecimalTextInput(_quantityEntry,
                currentValueExpression: po => po.Quantity,
                errorExpression: x => x.QuantityError,
                inputDecimalPlacesExpression: po => po.QuantityDecimalPlaces,
                enabledExpression: po => po.EditEnabled);

            // Set directly rather than bound, so it applies to this input regardless of the bound
            // data.
            _quantityEntry.CanTruncateTrailingZeroes = true;

            set.Bind(_quantityEntry).For(v => v.Placeholder).To(po => po.QuantityPlaceholder);
            set.Bind(_quantityEntry).For(v => v.Hint).To(po => po.QuantityHint);
            set.Bind(_quantityEntry).For(v => v.Enabled).To(po => po.EditEnabled);
            // The overlay and the quantity input read the same status object through opposite
            // null-to-visibility converters. As a result they toggle in opposite directions when
            // the status appears or clears.
            set.Bind(_overlayView).For(v => v.BindVisible()).To(po => po.NonTradableMarketStatusPO)
                .WithConversion<ObjectIsNullToVisibilityInvertedConverter>();

            set.Bind(_quantityEntry).For(v => v.BindVisible()).To(po => po.NonTradableMarketStatusPO)
                .WithConversion<ObjectIsNullToVisibilityConverter>();
            set.Bind(_overlayView).For(v => v.ViewModel).To(po => po.NonTradableMarketStatusPO);

            set.Apply();
        }

        protected override void InitializeFields()
        {
            _quantityEntry = ItemView.FindViewById<CiDecimalTextInput>(Resource.Id.quantityEntry);
            _marketOrderSegmentedControl = ItemView.FindViewById<CiListSelectorSegmentedControlView>(Resource.Id.marketOrderSegmentedControl);
            _overlayView = ItemView.FindViewById<TradeTicketMarketStatusView>(Resource.Id.overlayView);
        }
        #endregion
    }
}
