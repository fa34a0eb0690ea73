/*
 * Builds the RecyclerView rows of a settings menu whose items are IMenuItemPOBase, extending
 * GroupingAdapter with its own view-holder factory. Each view type is used directly as a layout
 * resource id: that layout is inflated through a new binding context, and the same id then chooses
 * the holder class that wraps the view.
 */
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using FenvaRex.Mobile.Droid.Adapters.Base;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces.Base;
using AndroidX.RecyclerView.Widget;
using Android.Views;
using FenvaRex.Mobile.Droid.ViewHolders.Grouping;

namespace FenvaRex.Mobile.Droid.Fragments.Settings
{
    public class SettingsAdapter : GroupingAdapter<IMenuItemPOBase>
    {
        public SettingsAdapter(IMvxAndroidBindingContext bindingContext, IMvxTemplateSelector templateSelector) : base(bindingContext, templateSelector)
        {
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // Each row gets its own binding context built from the parent's Android context and
            // the adapter's inflater holder, so item bindings are not shared between rows.
            var itemBindingContext = new MvxAndroidBindingContext(parent.Context, this.BindingContext.LayoutInflaterHolder);

            // Passing false leaves attaching to RecyclerView, which Android requires for
            // adapter-created item views.
            var itemView = itemBindingContext.BindingInflate(viewType, parent, false);

            switch (viewType)
            {
                case Resource.Layout.layout_sttngs_item_menu_header:
                    return new MenuHeaderViewHolder(itemView, itemBindingContext);
                case Resource.Layout.layout_sttngs_menu_item:
                    return new MenuItemViewHolder(itemView, itemBindingContext);
                case Resource.Layout.layout_sttngs_item_menu_section:
                    return new MenuSectionViewHolder(itemView, itemBindingContext);
                case Resource.Layout.layout_sttngs_menu_theme:
                    return new ThemeViewHolder(itemView, itemBindingContext);
                case Resource.Layout.layout_sttngs_menu_up_down_theme_item:
                    return new UpDownThemeViewHolder(itemView, itemBindingContext);
                case Resource.Layout.layout_sttngs_menu_switch_item:
                    return new MenuSwitchViewHolder(itemView, itemBindingContext);
                case Resource.Layout.layout_sttngs_menu_secondary_switch_item:
                    return new MenuSecondarySwitchViewHolder(itemView, itemBindingContext);
                case Resource.Layout.layout_sttngs_menu_banner:
                    return new MenuBannerViewHolder(itemView, itemBindingContext);
                // Layout ids with no case still inflate normally and get a plain
                // MvxRecyclerViewHolder.
                default:
                    return new MvxRecyclerViewHolder(itemView, itemBindingContext);
            }
        }
    }
}
