/*
 * Header row for sell and buy lists that has no data binding. It only sets theme background
 * colours on the row and its separator, in the constructor.
 */
using Android.Views;
using FenvaRex.Mobile.Droid.Extensions;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace FenvaRex.Mobile.Droid.ViewHolders.Market
{
	public class SellBuyHeaderViewHolder : MvxRecyclerViewHolder
    {
        #region Private variables

        private View _itemView;
        private View _separatorView;

        #endregion

        #region Constructors

        public SellBuyHeaderViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
            PrepareFields(itemView);
            StyleViews();
        }

        #endregion

        #region Private methods

        private void PrepareFields(View itemView)
        {
            // The row view is kept so StyleViews can colour it alongside the separator.
            _itemView = itemView;
            _separatorView = itemView.FindViewById<View>(Resource.Id.separatorView);
        }

        private void StyleViews()
        {
            // Both colours come from theme keys, so every header looks the same whatever data
            // context it holds.
            _itemView.SetBackgroundColor("primaryBackgroundColor");
            _separatorView.SetBackgroundColor("underlineColor");
        }
        #endregion
    }
}
