/*
 * Tab rows keep the sizes given by their layouts, unlike the fixed-width variant. This adapter
 * only tints the icon of buy/sell action buttons when they are created.
 */
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using FenvaRex.Mobile.Droid.Adapters.TabLayout.Base;
using FenvaRex.Mobile.Droid.Extensions;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace FenvaRex.Mobile.Droid.Adapters.TabLayout;

public class FlexibleWidthTabLayoutAdapter : TabLayoutAdapterBase
{
    public FlexibleWidthTabLayoutAdapter(IMvxAndroidBindingContext bindingContext) : base(bindingContext)
    {
        
    }
    public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
    {
        var context = new MvxAndroidBindingContext(parent.Context, BindingContext.LayoutInflaterHolder);
        // The view type is a layout id, as returned by the base GetItemViewType.
        var view = context.BindingInflate(viewType, parent, false);
        switch (viewType)
        {
            case Resource.Layout.TabLayout_Watchlist_BuySell_Layout:
                // Only the buy/sell action layout contains an icon that needs tinting. Every other
                // tab layout is used as inflated.
                view.FindViewById<ImageView>(Resource.Id.IconIv).SetTintColor("iconColor");
                break;
        }
        return new MvxRecyclerViewHolder(view, context);
    }
}
