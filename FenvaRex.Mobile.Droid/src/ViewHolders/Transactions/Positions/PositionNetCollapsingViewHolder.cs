/*
 * A recycler-view row holding one collapse button between two separator lines, both tinted with
 * the underline colour. Taps on the button are routed to the holder's item-click handler only
 * while the row is attached to the window.
 */
using Android.Runtime;
using Android.Views;
using FenvaRex.Mobile.Core.Enums.UILibrary.Colors;
using FenvaRex.Mobile.Core.Enums.UILibrary.Fonts;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.UILibrary;
using FenvaRex.Mobile.Libs.Arch.Extensions;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace FenvaRex.Mobile.Droid.ViewHolders.Transactions.Positions;

public class PositionNetCollapsingViewHolder : MvxRecyclerViewHolder
{
    private CiButton _collapseButton;
    private View _topSeparator;
    private View _bottomSeparator;

    public PositionNetCollapsingViewHolder(View itemView, IMvxAndroidBindingContext context) 
        : base(itemView, context)
    {
        // Must run before StyleViews, which paints the separators that are looked up here.
        PrepareFields(itemView);
        StyleViews();
        // Every row of this type gets the same fixed id, whichever item it shows.
        ItemView.Id = Resource.Id.position_netted_collapsing_view_holder_containter;
    }
        
    private void PrepareFields(View itemView)
    {
        _collapseButton = itemView.FindViewById<CiButton>(Resource.Id.position_netted_collapsing_view_holder_collapse_button);
        _topSeparator = itemView.FindViewById<View>(Resource.Id.position_netted_collapsing_view_holder_top_separator);
        _bottomSeparator = itemView.FindViewById<View>(Resource.Id.position_netted_collapsing_view_holder_bottom_separator);
    }
    
    private void StyleViews()
    {
        _topSeparator.SetBackgroundColor(ColorStyleName.UnderlineColor);
        _bottomSeparator.SetBackgroundColor(ColorStyleName.UnderlineColor);
    }
        
    public override void OnAttachedToWindow()
    {
        base.OnAttachedToWindow();
        // Subscribing on attach and removing on detach keeps a single handler on the button while
        // a recycled row is shown again and again.
        _collapseButton.Click += OnItemViewClick;
    }

    public override void OnDetachedFromWindow()
    {
        _collapseButton.Click -= OnItemViewClick;
        // The handler is removed before the base detach logic runs, so no click reaches the holder
        // once it leaves the window.
        base.OnDetachedFromWindow();
    }
}
