/*
 * Renders the header of a promo screen section: an image, a title, a subtitle and a description.
 * The constructor caches the views. Bind is deferred until a SectionHeaderPO is the data context;
 * it binds the three texts and maps SectionType through two converters. One converter chooses the
 * header drawable id, and the other chooses a margin that DesriptionHorizontalMargin applies to
 * the description.
 */
using System;
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using FenvaRex.Mobile.Core.Converters.PromoScreen;
using FenvaRex.Mobile.Core.PresentationObjects.PromoScreen;
using FenvaRex.Mobile.Droid.Converters.GetShareDealingAccount;
using FenvaRex.Mobile.Droid.Helpers;
using FenvaRex.Mobile.Droid.Resources;
using FenvaRex.Mobile.Droid.UILibrary;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace FenvaRex.Mobile.Droid.ViewHolders.GetShareDealingAccount;

public class SectionHeaderViewHolder : MvvmCross.DroidX.RecyclerView.MvxRecyclerViewHolder
{
    public SectionHeaderViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
    {
        PrepareFields(itemView);
        this.DelayBind(Bind);
    }

    protected SectionHeaderViewHolder(IntPtr handle, Android.Runtime.JniHandleOwnership ownership) : base(handle, ownership)
    {
    }

    private ImageView _headerImageView;
    private CiTextView _titleTextView;
    private CiTextView _subtitleTextView;
    private CiTextView _descriptionTextView;

    public float DesriptionHorizontalMargin
    {
        get => ((_descriptionTextView.LayoutParameters as ConstraintLayout.LayoutParams) as
               ViewGroup.MarginLayoutParams).RightMargin;
        set
        {
            // The value is multiplied by device density and truncated, so 16 at density 1.5 gives
            // 24 pixels. That number is set as both the left and right margin of the description,
            // and only that view is asked to lay out again. The getter returns the stored right
            // margin in pixels.
            var intValue = (int)(DisplayMetricsCache.DeviceDensity * value);
            var layoutParams = _descriptionTextView.LayoutParameters as ConstraintLayout.LayoutParams;
            layoutParams.RightMargin = intValue;
            layoutParams.LeftMargin = intValue;
            _descriptionTextView.RequestLayout();
        }
    }

    private void PrepareFields(View itemView)
    {
        _headerImageView = itemView.FindViewById<ImageView>(Resource.Id.header_image_view);
        _titleTextView = itemView.FindViewById<CiTextView>(Resource.Id.title_text_view);
        _subtitleTextView = itemView.FindViewById<CiTextView>(Resource.Id.subtitle_text_view);
        _descriptionTextView = itemView.FindViewById<CiTextView>(Resource.Id.description_text_view);
    }

    private void Bind()
    {
        var set = this.CreateBindingSet<SectionHeaderViewHolder, SectionHeaderPO>();
        // BindDrawableId targets the image by resource id, so the converter turns each SectionType
        // into a drawable id.
        set.Bind(_headerImageView).For(v => v.BindDrawableId()).To(po => po.SectionType).WithConversion<PromoScreenSectionToDrawableIdConverter>();
        set.Bind(_titleTextView).To(po => po.Title);
        set.Bind(_subtitleTextView).To(po => po.Subtitle);
        set.Bind(_descriptionTextView).To(po => po.Description);
        set.Bind(this).For(v => v.DesriptionHorizontalMargin).To(po => po.SectionType).WithConversion<PromoScreenSectionToMarginConverter>();

        set.Apply();
    }
}
