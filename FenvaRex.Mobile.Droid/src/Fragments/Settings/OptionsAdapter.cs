/*
 * Recycler adapter for option rows that serves as its own template selector, giving every item the
 * OptionItem layout and using that layout id as the view type.
 */
using Android.Views;
using AndroidX.RecyclerView.Widget;
using FenvaRex.Mobile.Droid.Resources;
using FenvaRex.Mobile.Droid.ViewHolders.Settings;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace FenvaRex.Mobile.Droid.Fragments.Settings
{
    public class OptionsAdapter : MvxRecyclerAdapter, IMvxTemplateSelector
    {
        public OptionsAdapter(IMvxAndroidBindingContext bindingContext) : base(bindingContext) => ItemTemplateSelector = this;
        
        /// <summary>
        /// The view type already is a layout id (see GetItemViewType), so it is returned unchanged.
        /// </summary>
        public int GetItemLayoutId(int fromViewType) => fromViewType;

        public int GetItemViewType(object forItemObject) => Resource.Layout.OptionItem;

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // Each row gets its own binding context, built from the parent's context and the
            // shared inflater holder, and viewType is inflated as a layout id.
            var context = new MvxAndroidBindingContext(parent.Context, BindingContext.LayoutInflaterHolder);
            return new OptionViewHolder(context.BindingInflate(viewType, parent, false), context);
        }
    }
}
