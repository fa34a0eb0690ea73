/*
 * Draws a bullet line in a promo screen list: a text view beside a check-mark image. Bind runs
 * once a data context exists and returns early unless that context is a BulletItemPO. It copies
 * ItemText into the label, then binds SectionType through a converter to HorizontalMargin, which
 * spaces the text and the check mark. The check-mark tint is bound only when CheckMarkTint is
 * non-null at bind time.
 */
using System;
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using FenvaRex.Mobile.Core.Converters.PromoScreen;
using FenvaRex.Mobile.Core.PresentationObjects.PromoScreen;
using FenvaRex.Mobile.Droid.Converters.Base;
using FenvaRex.Mobile.Droid.Helpers;
using FenvaRex.Mobile.Droid.Resources;
using FenvaRex.Mobile.Droid.UILibrary;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using DroidColor = Android.Graphics.Color;
using Color = FenvaRex.Mobile.Core.Presentation.Color;

namespace FenvaRex.Mobile.Droid.ViewHolders.GetShareDealingAccount;

public class BulletItemViewHolder : MvvmCross.DroidX.RecyclerView.MvxRecyclerViewHolder
{
    public BulletItemViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
    {
        PrepareViews(itemView);
        this.DelayBind(Bind);
    }

    protected BulletItemViewHolder(IntPtr handle, Android.Runtime.JniHandleOwnership ownership) : base(handle, ownership)
    {
    }

    private CiTextView _itemTextView;
    private ImageView _checkMarkImage;
    private ConstraintLayout _container;

    public float HorizontalMargin
    {
        get => ((_itemTextView.LayoutParameters as ConstraintLayout.LayoutParams) as
                ViewGroup.MarginLayoutParams).RightMargin;
        set
        {
            // The incoming value is scaled by device density and truncated to whole pixels. For
            // example, density 2.75 with a value of 10 gives 27.5, which becomes 27. That number
            // is used as the text's right margin and the image's left margin. The getter reads
            // back the pixel right margin, not the unscaled value.
            var intValue = (int)(DisplayMetricsCache.DeviceDensity * value);
            (_itemTextView.LayoutParameters as ConstraintLayout.LayoutParams).RightMargin = intValue;
            (_checkMarkImage.LayoutParameters as ConstraintLayout.LayoutParams).LeftMargin = intValue;
            _container.RequestLayout();
        }
    }

    private void PrepareViews(View itemView)
    {
        _itemTextView = itemView.FindViewById<CiTextView>(Resource.Id.item_text_view);
        _checkMarkImage = itemView.FindViewById<ImageView>(Resource.Id.check_mark_image);
        _container = itemView.FindViewById<ConstraintLayout>(Resource.Id.item_container);
    }

    private void Bind()
    {
        if (DataContext is not BulletItemPO baseItemPO) return;

        // The text is assigned directly rather than bound, so later changes to ItemText do not
        // reach the label.
        _itemTextView.Text = baseItemPO.ItemText;

        var set = this.CreateBindingSet<BulletItemViewHolder, BulletItemPO>();
        set.Bind(this).For(v => v.HorizontalMargin).To(po => po.SectionType).WithConversion<PromoScreenSectionToMarginConverter>();
        if (baseItemPO.CheckMarkTint != null)
            set.Bind(_checkMarkImage).For("ImageTint").To(po => po.CheckMarkTint).WithConversion<PlatformColorConverter>();

        set.Apply();
    }
}
