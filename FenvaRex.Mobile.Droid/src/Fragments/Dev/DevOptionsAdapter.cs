/*
 * Creates row view holders for the dev options list, where each view type is itself a layout
 * resource id chosen by the injected template selector. The adapter inflates that layout with a
 * per-row binding context and picks a holder class by layout, so clickable and selectable options
 * each get their own holder type.
 */
using Android.Views;
using FenvaRex.Mobile.Core.ViewModels.Dev;
using FenvaRex.Mobile.Droid.TemplateSelectors.Dev;
using FenvaRex.Mobile.Droid.ViewHolders.Dev;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace FenvaRex.Mobile.Droid.Fragments.Dev;

public class DevOptionsAdapter : MvxRecyclerAdapter
{
    public DevOptionsAdapter(IMvxAndroidBindingContext bindingContext, IMvxTemplateSelector templateSelector) : base(bindingContext)
    {
        ItemTemplateSelector = templateSelector;
    }

    public override AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
    {
        // Each row gets its own binding context that shares the parent's layout inflater holder,
        // so row bindings stay separate from the fragment's.
        var itemBindingContext = new MvxAndroidBindingContext(
            parent.Context, BindingContext.LayoutInflaterHolder);

        var itemView = itemBindingContext.BindingInflate(viewType, parent, false);

        switch (viewType)
        {
            case Resource.Layout.view_pc_dev_option:
                return new ClickableDevOptionViewHolder(itemView, itemBindingContext);

            case Resource.Layout.view_pc_dev_option_selectable:
                return new SelectableDevOptionViewHolder(itemView, itemBindingContext);

            // Any layout id other than the two dev option layouts falls back to the plain
            // MvvmCross holder.
            default:
                return new MvxRecyclerViewHolder(itemView, itemBindingContext);
        }
    }
}
