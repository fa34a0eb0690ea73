/*
 * Displays the closing text line of a promo screen list. The constructor caches the CiTextView and
 * defers Bind until a LastItemPO becomes the data context. At that point LastItemText is bound to
 * the view's default binding target.
 */
using System;
using Android.Content;
using Android.Views;
using AndroidX.ConstraintLayout.Widget;
using FenvaRex.Mobile.Core.PresentationObjects.PromoScreen;
using FenvaRex.Mobile.Droid.UILibrary;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using FenvaRex.Mobile.Droid.Resources;

namespace FenvaRex.Mobile.Droid.ViewHolders.GetShareDealingAccount;

public class LastItemViewHolder : MvvmCross.DroidX.RecyclerView.MvxRecyclerViewHolder
{

    public LastItemViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
    {
        PrepareViews(itemView);
        this.DelayBind(Bind);
    }

    /// <summary>
    /// This runtime wrapping constructor skips PrepareViews and DelayBind, so nothing is looked up
    /// or bound on this path.
    /// </summary>
    protected LastItemViewHolder(IntPtr handle, Android.Runtime.JniHandleOwnership ownership) : base(handle, ownership)
    {
    }

    private CiTextView _lastItemTextView;

    private void Bind()
    {
        var set = this.CreateBindingSet<LastItemViewHolder, LastItemPO>();
        set.Bind(_lastItemTextView).To(po => po.LastItemText);

        set.Apply();
    }

    private void PrepareViews(View itemView)
    {
        _lastItemTextView = itemView.FindViewById<CiTextView>(Resource.Id.last_item_text_view);
    }
}
