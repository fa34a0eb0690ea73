/*
 * Shows the row that appears after a quick trade succeeds. The constructor looks up the child
 * views, tints the row and its icon, and registers a deferred binding to a QuickTradeMarketPO.
 * That binding drives the title, market name, coloured details text and a done button. Lookup and
 * styling run immediately in the constructor. Binding waits until DelayBind runs it once a data
 * context is available.
 */
using Android.Views;
using FenvaRex.Mobile.Core.Converters.Base;
using FenvaRex.Mobile.Core.Converters.Market;
using FenvaRex.Mobile.Core.StateManagers;
using FenvaRex.Mobile.Droid.Adapters.Watchlists;
using FenvaRex.Mobile.Droid.Enums;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.UILibrary;
using FenvaRex.Mobile.Droid.Utils.Navigation;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using SOLRIRO.Watchlists.Application.PresentationObjects;

namespace FenvaRex.Mobile.Droid.ViewHolders.Market
{
    public class QuickTradeSuccessViewHolder : QuickTradeNonSwipeViewHolder
    {
        #region Variables

        private Android.Widget.ImageView _tradeImage;
        private CiTextView _titleLabel;
        private CiTextView _marketNameLabel;
        private CiTextView _detailsLabel;
        private CiButton _doneButton;

        #endregion

        #region Public methods

        /// <summary>
        /// The viewType handed to the base class is what QuickTradeViewHolderHelper reads through
        /// ViewType to decide whether this holder still matches the item's transaction state.
        /// </summary>
        public QuickTradeSuccessViewHolder(View itemView, IMvxAndroidBindingContext context, IQuickTransactionAdapter adapter, MarketViewType viewType)
            : base(itemView, context, adapter, viewType)
        {
            // This must run before StyleViews and before the deferred Bind, because both use the
            // fields it fills. A view id missing from the layout leaves its field null.
            PrepareFields(itemView);
            this.DelayBind(Bind);
            StyleViews();
        }

        #endregion

        #region Private methods

        private void PrepareFields(View itemView)
        {
            _tradeImage = itemView.FindViewById<Android.Widget.ImageView>(Resource.Id.tradeImage);
            _titleLabel = itemView.FindViewById<CiTextView>(Resource.Id.titleLabel);
            _marketNameLabel = itemView.FindViewById<CiTextView>(Resource.Id.marketNameLabel);
            _detailsLabel = itemView.FindViewById<CiTextView>(Resource.Id.detailsLabel);
            _doneButton = itemView.FindViewById<CiButton>(Resource.Id.doneButton);
        }

        private void StyleViews()
        {
            ItemView.SetBackgroundColor("quickTradeCellBackgroundColor");
            _tradeImage.SetTintColor("quickTradeSuccessIconColor");
        }

        private void Bind()
        {
            // The details text goes through TransactionDirectionToColorConverter into
            // FormattedText rather than Text. The button gets both its command and its localized
            // "Ok" caption.
            this.CreateBindingSet<QuickTradeSuccessViewHolder, QuickTradeMarketPO>()
                .Bind(_titleLabel).For(v => v.Text).To(po => po.TransactionResultTitle)
                .Bind(_marketNameLabel).For(v => v.Text).To(po => po.Name)
                .Bind(_detailsLabel).For(v => v.FormattedText).To(po => po.ResultDetailsText).WithConversion<TransactionDirectionToColorConverter>()
                .Bind(_doneButton).To(po => po.DoneCommand)
                .Bind(_doneButton).For(v => v.BindText()).To(po => po.LocalizationProvider["Ok"])
                .Apply();
        }
        #endregion
    }
}
