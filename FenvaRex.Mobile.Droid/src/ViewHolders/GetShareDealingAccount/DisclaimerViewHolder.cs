/*
 * Shows a single disclaimer paragraph in a promo screen list by binding one CiTextView to
 * DisclaimerItemPO.Text. The constructor looks up the view before registering Bind. Bind itself
 * runs later, once a data context is set.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using FenvaRex.Mobile.Core.Converters.PromoScreen;
using FenvaRex.Mobile.Core.PresentationObjects.PromoScreen;
using FenvaRex.Mobile.Droid.Resources;
using FenvaRex.Mobile.Droid.UILibrary;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace FenvaRex.Mobile.Droid.ViewHolders.GetShareDealingAccount;

public class DisclaimerViewHolder : MvvmCross.DroidX.RecyclerView.MvxRecyclerViewHolder
{
    public DisclaimerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
    {
        PrepareViews(itemView);
        this.DelayBind(Bind);
    }

    protected DisclaimerViewHolder(IntPtr handle, Android.Runtime.JniHandleOwnership ownership) : base(handle, ownership)
    {
    }

    private CiTextView _text;

    private void Bind()
    {
        var set = this.CreateBindingSet<DisclaimerViewHolder, DisclaimerItemPO>();
        // No target property is named, so the binding uses the default target registered for
        // CiTextView.
        set.Bind(_text).To(po => po.Text);

        set.Apply();
    }

    private void PrepareViews(View itemView)
    {
        _text = itemView.FindViewById<CiTextView>(Resource.Id.item_text_view);
    }
}
