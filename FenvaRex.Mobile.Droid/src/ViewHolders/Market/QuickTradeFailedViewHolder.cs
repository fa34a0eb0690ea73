/*
 * A quick-trade row shown after a trade fails. It paints the row and its icon with error colors
 * and shows a message and one acknowledgement button, both bound to a QuickTradeMarketPO. The base
 * QuickTradeNonSwipeViewHolder constructor runs first and binds the transaction state through the
 * shared helper. This constructor then looks up the views, defers the bindings and applies the
 * styling.
 */
using Android.Views;
using FenvaRex.Mobile.Core.Converters.Market;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Droid.Adapters.Watchlists;
using FenvaRex.Mobile.Droid.Enums;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.UILibrary;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using SOLRIRO.Watchlists.Application.PresentationObjects;

namespace FenvaRex.Mobile.Droid.ViewHolders.Market
{
    public class QuickTradeFailedViewHolder : QuickTradeNonSwipeViewHolder
    {
        private Android.Widget.ImageView _tradeFailImage;
        private CiTextView _bodyLabel;
        private CiButton _doneButton;

        public QuickTradeFailedViewHolder(View itemView, IMvxAndroidBindingContext context, IQuickTransactionAdapter adapter, MarketViewType viewType) : base(itemView, context, adapter, viewType)
        {
            // This must run first, because StyleViews and the deferred Bind both use the fields it
            // fills.
            PrepareFields(itemView);
            // DelayBind holds Bind back until the holder has a data context, so the bindings
            // attach to the row's presentation object.
            this.DelayBind(Bind);
            StyleViews();
        }

        private void StyleViews()
        {
            ItemView.SetBackgroundColor("errorBackgroundColor");
            _tradeFailImage.SetTintColor("quickTradeErrorIconColor");
        }

        private void PrepareFields(View itemView)
        {
            _tradeFailImage = itemView.FindViewById<Android.Widget.ImageView>(Resource.Id.tradeFailImage);
            _bodyLabel = itemView.FindViewById<CiTextView>(Resource.Id.body);
            _doneButton = itemView.FindViewById<CiButton>(Resource.Id.doneButton);
        }

        private void Bind()
        {
            var set = this.CreateBindingSet<QuickTradeFailedViewHolder, QuickTradeMarketPO>();
            set.Bind(_bodyLabel).For(v => v.FormattedText).To(po => po.ResultDetailsText);
            set.Bind(_doneButton).To(po=> po.DoneCommand);
            // The button caption is read through the bound object's LocalizationProvider under the
            // "Ok" key.
            set.Bind(_doneButton).For(v => v.Text).To(po => po.LocalizationProvider["Ok"]);
            set.Apply();
        }
    }
}
