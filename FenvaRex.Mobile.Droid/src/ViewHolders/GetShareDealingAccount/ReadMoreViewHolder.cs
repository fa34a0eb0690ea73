/*
 * Presents a read-more button with an optional icon in a promo screen list. PrepareViews caches
 * both views and sets their fixed look once: the localized ReadMore caption and an icon tint taken
 * from the theme repository. Bind is deferred until a ReadMorePO is the data context. It attaches
 * ActionCommand to the button and drives the icon's drawable and visibility from IconPath.
 */
using System;
using Android.Content;
using Android.Content.Res;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using FenvaRex.Mobile.Core.Converters;
using FenvaRex.Mobile.Core.Localization;
using FenvaRex.Mobile.Core.PresentationObjects.PromoScreen;
using FenvaRex.Mobile.Core.Services.Themes;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.UILibrary;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Plugin.Visibility;
using FenvaRex.Mobile.Droid.Resources;

namespace FenvaRex.Mobile.Droid.ViewHolders.GetShareDealingAccount;

public class ReadMoreViewHolder : MvvmCross.DroidX.RecyclerView.MvxRecyclerViewHolder
{
    public ReadMoreViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
    {
        PrepareViews(itemView);
        this.DelayBind(Bind);
    }

    protected ReadMoreViewHolder(IntPtr handle, Android.Runtime.JniHandleOwnership ownership) : base(handle, ownership)
    {
    }

    private CiButton _readMoreButton;
    private ImageView _readMoreImage;

    private void PrepareViews(View itemView)
    {
        _readMoreButton = itemView.FindViewById<CiButton>(Resource.Id.read_more_button);
        _readMoreImage = itemView.FindViewById<ImageView>(Resource.Id.read_more_image);

        // The caption and tint are read once per view holder. They are not bound, so later
        // localization or theme changes do not update them.
        _readMoreButton.Text = LocalizationProviderLocator.LocalizationProvider["ReadMore"];
        _readMoreImage.ImageTintList = ColorStateList.ValueOf(ThemeRepositoryLocator.Repository["promoScreenButtonPressedColor"].ToAndroidColor());
    }

    private void Bind()
    {
        var set = this.CreateBindingSet<ReadMoreViewHolder, ReadMorePO>();
        set.Bind(_readMoreButton).To(po => po.ActionCommand);
        set.Bind(_readMoreImage).For("DrawableName").To(po => po.IconPath);
        // Visibility comes from IconPath passed through the two listed converters. The drawable is
        // bound by name from the same property.
        set.Bind(_readMoreImage).For(v => v.Visibility).To(po => po.IconPath).WithConversion<StringNullToInvertedBoolConverter>().WithConversion<MvxVisibilityValueConverter>();

        set.Apply();
    }
}
