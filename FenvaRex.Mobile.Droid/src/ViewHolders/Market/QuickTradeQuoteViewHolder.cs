/*
 * A quick-trade row for requesting and accepting a price quote on a market. It shows the market
 * name, a colored direction line and the sell and buy prices. Each remaining control has its
 * visibility bound to QuoteCurrentStatus through QuoteStatusToVisibilityConverter. The converter
 * gets either QuoteStatus.Submitting or QuoteStatus.Quoted as its parameter, which splits the
 * controls into two groups. The Submitting group holds the "quote requested" label and icon and
 * the cancel-request button. The Quoted group holds the expiry timer and the cancel and accept
 * buttons. Construction finds the views, defers binding until a data context exists, then styles
 * the row.
 */
using Android.Views;
using FenvaRex.Mobile.Core.Converters.Market;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Droid.Adapters.Watchlists;
using FenvaRex.Mobile.Droid.Converters.Quotes;
using FenvaRex.Mobile.Droid.Enums;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.UILibrary;
using FenvaRex.Domain.Enums;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using SOLRIRO.Watchlists.Application.PresentationObjects;

namespace FenvaRex.Mobile.Droid.ViewHolders.Market
{
    public class QuickTradeQuoteViewHolder:QuickTradeNonSwipeViewHolder
    {
        private CiTextView _marketNameLabel;
        private CiTextView _directionLabel;
        private CiMarketPriceTextView _sellPriceLabel;
        private CiMarketPriceTextView _buyPriceLabel;
        private CiTextView _quoteRequestedLabel;
        private Android.Widget.ImageView _quoteRequestedImage;
        private CiTextView _timerLabel;
        private CiButton _cancelRequestButton;
        private CiButton _cancelButton;
        private CiButton _submitButton;
        
        public QuickTradeQuoteViewHolder(View itemView, IMvxAndroidBindingContext context, IQuickTransactionAdapter adapter, MarketViewType viewType) : base(itemView, context, adapter, viewType)
        {
            // This must run first, because StyleViews tints _quoteRequestedImage and the deferred
            // Bind uses every field it fills.
            PrepareFields(itemView);
            // DelayBind holds Bind back until a QuickTradeMarketPO becomes the data context, so
            // property changes on that object refresh these views.
            this.DelayBind(Bind);
            StyleViews();
        }

        private void PrepareFields(View itemView)
        {
            _marketNameLabel = itemView.FindViewById<CiTextView>(Resource.Id.marketName);
            _directionLabel = itemView.FindViewById<CiTextView>(Resource.Id.direction);
            _sellPriceLabel = itemView.FindViewById<CiMarketPriceTextView>(Resource.Id.sellPrice);
            _buyPriceLabel = itemView.FindViewById<CiMarketPriceTextView>(Resource.Id.buyPrice);
            _quoteRequestedLabel = itemView.FindViewById<CiTextView>(Resource.Id.quoteRequested);
            _quoteRequestedImage = itemView.FindViewById<Android.Widget.ImageView>(Resource.Id.quoteRequestedImage);
            _timerLabel = itemView.FindViewById<CiTextView>(Resource.Id.timer);
            _cancelRequestButton = itemView.FindViewById<CiButton>(Resource.Id.cancelRequestButton);
            _cancelButton = itemView.FindViewById<CiButton>(Resource.Id.cancelButton);
            _submitButton = itemView.FindViewById<CiButton>(Resource.Id.submitButton);
        }

        private void StyleViews()
        {
            ItemView.SetBackgroundColor("quickTradeCellBackgroundColor");
            _quoteRequestedImage.SetTintColor("quoteColor");
        }

        private void Bind()
        {
            var set = this.CreateBindingSet<QuickTradeQuoteViewHolder, QuickTradeMarketPO>();
            set.Bind(_marketNameLabel).For(v => v.Text).To(po => po.Name);
            // The direction, quantity and price text goes through
            // TransactionDirectionToColorConverter before it is set as formatted text.
            set.Bind(_directionLabel).For(v => v.FormattedText).To(po => po.QuoteDirectionQuantityAndPrice).WithConversion<TransactionDirectionToColorConverter>();
            set.Bind(_sellPriceLabel).For(v => v.FormattedText).To(po => po.SellLabelFormattedText);
            set.Bind(_buyPriceLabel).For(v => v.FormattedText).To(po => po.BuyLabelFormattedText);
            // The text is fixed through localization, but the next binding shows it only in the
            // status group named by the Submitting parameter.
            set.Bind(_quoteRequestedLabel).For(v => v.Text).To(po => po.LocalizationProvider["QuoteRequested"]);
            set.Bind(_quoteRequestedLabel).For(v => v.Visibility).To(po => po.QuoteCurrentStatus).WithConversion<QuoteStatusToVisibilityConverter>(QuoteStatus.Submitting);
            set.Bind(_quoteRequestedImage).For(v => v.Visibility).To(po => po.QuoteCurrentStatus).WithConversion<QuoteStatusToVisibilityConverter>(QuoteStatus.Submitting);
            // The timer text follows QuoteExpirationTime, and its visibility belongs to the Quoted
            // group.
            set.Bind(_timerLabel).For(v => v.Text).To(po => po.QuoteExpirationTime);
            set.Bind(_timerLabel).For(v => v.Visibility).To(po => po.QuoteCurrentStatus).WithConversion<QuoteStatusToVisibilityConverter>(QuoteStatus.Quoted);
            // Both cancel buttons run the same CancelCommand. Only their captions and status
            // groups differ, so one cancel control serves each phase.
            set.Bind(_cancelRequestButton).To(po => po.CancelCommand);
            set.Bind(_cancelRequestButton).For(v => v.Text).To(po => po.LocalizationProvider["CancelRequest"]);
            set.Bind(_cancelRequestButton).For(v => v.Visibility).To(po => po.QuoteCurrentStatus).WithConversion<QuoteStatusToVisibilityConverter>(QuoteStatus.Submitting);
            set.Bind(_cancelButton).To(po => po.CancelCommand);
            set.Bind(_cancelButton).For(v => v.Text).To(po => po.LocalizationProvider["Cancel"]);
            set.Bind(_cancelButton).For(v => v.Visibility).To(po => po.QuoteCurrentStatus).WithConversion<QuoteStatusToVisibilityConverter>(QuoteStatus.Quoted);
            // Accepting the quote runs SubmitCommand. The button shares the Quoted group with the
            // timer and the cancel button.
            set.Bind(_submitButton).To(po => po.SubmitCommand);
            set.Bind(_submitButton).For(v => v.Text).To(po => po.LocalizationProvider["AcceptQuote"]);
            set.Bind(_submitButton).For(v => v.Visibility).To(po => po.QuoteCurrentStatus).WithConversion<QuoteStatusToVisibilityConverter>(QuoteStatus.Quoted);
            set.Apply();
        }
    }
}
