/*
 * Fills a mini trade ticket confirmation row for a placed order, using a TradeConfirmationInfoPO.
 * The constructor applies theme colours and the margins of the MiniOrderConfirmed confirmation
 * scheme. Once a DataContext exists, the delayed action writes the localized labels and then binds
 * the title, order id, market name and formatted details. The order id and market name come from
 * the nested TransactionResultPO.
 */
using Android.Views;
using Android.Widget;
using FenvaRex.Mobile.Core.Converters.Base;
using FenvaRex.Mobile.Core.Converters.Portfolio;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Trade;
using FenvaRex.Mobile.Core.Schemes;
using FenvaRex.Mobile.Core.Services.Themes;
using FenvaRex.Mobile.Droid.Bindings;
using FenvaRex.Mobile.Droid.Converters.Base;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Extensions.TextViewExtensions;
using FenvaRex.Mobile.Droid.UILibrary;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Plugin.Visibility;
using AndroidX.ConstraintLayout.Widget;

namespace FenvaRex.Mobile.Droid.ViewHolders.Transactions.MiniTradeTicket
{
    public class TradeOrderMiniTradeConfirmationViewHolder : MvxRecyclerViewHolder
    {
        private TextView _tradeConfirmationLabel;
        private TextView _orderIdLabel;
        private TextView _orderIdValue;
        private TextView _marketNameValue;
        private CiTextView _detailsLabel;

        public TradeOrderMiniTradeConfirmationViewHolder(View itemView, MvvmCross.Platforms.Android.Binding.BindingContext.IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
            PrepareFields(itemView);
            StyleViews();
            // SetupTexts runs before Bind, and the Title binding then sets the confirmation label
            // again from the item.
            this.DelayBind(() =>
            {
                SetupTexts();
                Bind();
            });
        }

        private void PrepareFields(View itemView)
        {
            _tradeConfirmationLabel = itemView.FindViewById<TextView>(Resource.Id.tradeConfirmationLabel);
            _orderIdLabel = itemView.FindViewById<TextView>(Resource.Id.orderIdLabel);
            _orderIdValue = itemView.FindViewById<TextView>(Resource.Id.orderIdValue);
            _marketNameValue = itemView.FindViewById<TextView>(Resource.Id.marketNameValue);
            _detailsLabel = itemView.FindViewById<CiTextView>(Resource.Id.detailsLabel);
        }

        private void StyleViews()
        {
            _tradeConfirmationLabel.SetTextColor("tradeConfirmationTitleForegroundColor");
            _orderIdLabel.SetTextColor("tradeConfirmationTitleForegroundColor");
            _orderIdValue.SetTextColor("tradeConfirmationTitleForegroundColor");
            _marketNameValue.SetTextColor("inputValueTextColor");

            // Only three margins are applied. With no PnL row, the details label takes the
            // scheme's InfoBottomMargin as its bottom margin.
            var orderConfirmedScheme = Schemes.TradeOrderConfirmation[TradeOrderConfirmationStyle.MiniOrderConfirmed];
            SetTopMargin(_marketNameValue, orderConfirmedScheme.MarketToTradeIdMargin);
            SetTopMargin(_detailsLabel, orderConfirmedScheme.InfoToMarketNameMargin);
            SetBottomMargin(_detailsLabel, orderConfirmedScheme.InfoBottomMargin);
        }

        private void SetupTexts()
        {
            // Without a POBase DataContext, the labels keep the text from the layout.
            if (DataContext is POBase poBase)
            {
                var localizationProvider = poBase.LocalizationProvider;
                _tradeConfirmationLabel.Text = localizationProvider["CloseConfirmationViewModelTitle"];
                _orderIdLabel.Text = localizationProvider["OrderId"];
            }
        }

        private void Bind()
        {
            MvxFluentBindingDescriptionSet<TradeOrderMiniTradeConfirmationViewHolder, TradeConfirmationInfoPO> set =
                this.CreateBindingSet<TradeOrderMiniTradeConfirmationViewHolder, TradeConfirmationInfoPO>();
            set.Bind(_tradeConfirmationLabel).For(v => v.Text).To(po => po.Title);
            set.Bind(_orderIdValue).For(v => v.Text).To(po => po.TransactionResultPO.DisplayOrderId);
            set.Bind(_marketNameValue).For(v => v.Text).To(po => po.TransactionResultPO.MarketName);
            // The converter receives the whole PO and returns the formatted details text.
            set.Bind(_detailsLabel).For(v => v.FormattedText).To(po => po)
               .WithConversion<MiniTradeConfirmationDetailsToFormattedTextConverter>();
            set.Apply();
        }

        /// <summary>
        /// Converts the value with DpToPixels. The view must have ConstraintLayout.LayoutParams,
        /// otherwise the cast throws. Assigning LayoutParameters back applies the change.
        /// </summary>
        private static void SetTopMargin(View view, int marginInPx)
        {
            var layoutParams = (ConstraintLayout.LayoutParams)view.LayoutParameters;
            layoutParams.TopMargin = marginInPx.DpToPixels();
            view.LayoutParameters = layoutParams;
        }

        /// <summary>
        /// Sets the bottom margin the same way SetTopMargin sets the top one, with the same
        /// precondition.
        /// </summary>
        private static void SetBottomMargin(View view, int marginInPx)
        {
            var layoutParams = (ConstraintLayout.LayoutParams)view.LayoutParameters;
            layoutParams.BottomMargin = marginInPx.DpToPixels();
            view.LayoutParameters = layoutParams;
        }
    }
}
