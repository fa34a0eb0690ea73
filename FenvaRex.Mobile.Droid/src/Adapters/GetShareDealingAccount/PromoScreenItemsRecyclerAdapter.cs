/*
 * A promo screen list is built from several row kinds. The caller's template selector decides each
 * item's view type. That view type is then used directly as the layout resource to inflate. The
 * view type also picks the matching view holder, and unknown layouts fall back to a plain
 * MvvmCross holder.
 */
using Android.Views;
using AndroidX.RecyclerView.Widget;
using FenvaRex.Mobile.Droid.ViewHolders.GetShareDealingAccount;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace FenvaRex.Mobile.Droid.Adapters.GetShareDealingAccount;

public class PromoScreenItemsRecyclerAdapter : MvxRecyclerAdapter
{
    public PromoScreenItemsRecyclerAdapter(
        IMvxAndroidBindingContext bindingContext,
        IMvxTemplateSelector templateSelector) : base(bindingContext)
    {
        // The selector must return layout resource ids as view types, because OnCreateViewHolder
        // inflates the view type itself.
        ItemTemplateSelector = templateSelector;
    }

    public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
    {
        var context = new MvxAndroidBindingContext(parent.Context, BindingContext.LayoutInflaterHolder);
        // The view type is passed straight to BindingInflate. So a selector returning a non-layout
        // number would fail here, before the switch runs.
        var view = context.BindingInflate(viewType, parent, false);
        switch (viewType)
        {
            case Resource.Layout.GSD_Promo_Screen_Item_Section_Header:
                return new SectionHeaderViewHolder(view, context);
            case Resource.Layout.GSD_Promo_Screen_Bullet_Item:
                return new BulletItemViewHolder(view, context);
            case Resource.Layout.GSD_Promo_Screen_Last_Item:
                return new LastItemViewHolder(view, context);
            case Resource.Layout.GSD_Promo_Screen_Read_More_Item:
                return new ReadMoreViewHolder(view, context);
            case Resource.Layout.GSD_Promo_Screen_Disclaimer_Item:
                return new DisclaimerViewHolder(view, context);
            // Any layout not listed above still binds, but only through a generic holder with no
            // row-specific behaviour.
            default:
                return new MvxRecyclerViewHolder(view, context);
        }
    }
}
