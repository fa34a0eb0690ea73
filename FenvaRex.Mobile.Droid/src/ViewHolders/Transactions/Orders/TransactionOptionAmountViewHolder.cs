/*
 * A recycler row holder that finds its bottom border view and colours it with the separatorColor
 * resource when created; it sets up no bindings of its own.
 */
using FenvaRex.Mobile.Droid.Controls.SwipeMenu;
using FenvaRex.Mobile.Droid.Converters.Base;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.UILibrary;
using MvvmCross.Platforms.Android.Binding.BindingContext;

using Android.Views;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding;
using FenvaRex.Mobile.Core.Converters.Common;

namespace FenvaRex.Mobile.Droid.ViewHolders.Transactions.Orders
{
  public class TransactionOptionAmountViewHolder : MvxRecyclerViewHolder
  {
    View _separator;

    public TransactionOptionAmountViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
    {
      // The lookup must run before styling, because StyleViews uses the field it fills.
      PrepareFields(itemView);
      StyleViews();
    }

    private void PrepareFields(View itemView)
    {
      _separator = itemView.FindViewById<View>(Resource.Id.item_order_bottom_border);
    }

    private void StyleViews()
    {
      // Uses separatorColor, whereas OrderViewHolder colours the same border id with
      // underlineColor.
      _separator.SetBackgroundColor("separatorColor");
    }
  }
}
