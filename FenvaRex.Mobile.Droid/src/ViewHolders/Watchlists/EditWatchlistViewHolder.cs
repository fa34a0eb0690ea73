/*
 * Renders a market row in the watchlist editing list. It finds the name label, reorder icon and
 * background view, defers binding to the market's name and id, and themes the row. The row itself
 * is transparent. The background view gets a rounded border, with corner radius 8 and border width
 * 1, drawn in the edit-border colour.
 */
using Android.Runtime;
using Android.Views;
using Android.Widget;
using FenvaRex.Mobile.Droid.Bindings;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.ViewHolders.Base;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using SOLRIRO.Watchlists.Application.PresentationObjects;

namespace FenvaRex.Mobile.Droid.ViewHolders.Watchlists
{
    public class EditWatchlistViewHolder : SubscriberViewHolder
    {
        #region Private Fields
        private TextView _marketNameLabel;
        private ImageView _reorderImage;

        private View _backgroungView;
        #endregion

        #region Constructors
        /// <summary>
        /// PrepareFields must run before StyleViews and the deferred Bind, since both use the
        /// fields it sets.
        /// </summary>
        public EditWatchlistViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
            this.PrepareFields(itemView);
            this.DelayBind(this.Bind);
            this.StyleViews();
        }

        #endregion

        #region Private Methods
        private void PrepareFields(View itemView)
        {
            _marketNameLabel = itemView.FindViewById<TextView>(Resource.Id.marketTextView);

            _reorderImage = itemView.FindViewById<ImageView>(Resource.Id.reorderImageView);

            _backgroungView = itemView.FindViewById<View>(Resource.Id.backgroungView);
        }

        private void StyleViews()
        {
            this.ItemView.SetBackgroundColor("transparentColor");
            _reorderImage.SetTintColor("watchlistIconTintColor");
            _backgroungView.SetBorderTheme("editWatchlistBorderColor",
                                           new BorderProperties(this.ItemView.Context,
                                                                cornerRadius: 8,
                                                                borderWidth: 1));
        }

        private void Bind()
        {
            var set = this.CreateBindingSet<EditWatchlistViewHolder, WatchlistMarketPO>();
            set.Bind(_marketNameLabel).For(z => z.Text).To(po => po.Name);
            // The label's content description carries the market's id rather than its display
            // name.
            set.Bind(_marketNameLabel).For(z => z.ContentDescription).To(po => po.Market.Id);
            set.Apply();
        }
        #endregion

    }
}
