/*
 * A RecyclerView adapter for the search filter list: the template selector picks each item's
 * layout, and the inflated view is wrapped in a holder type that matches that layout.
 */
using Android.Views;
using AndroidX.RecyclerView.Widget;
using FenvaRex.Mobile.Droid.ViewHolders.Market;
using FenvaRex.Mobile.Droid.ViewHolders.Transaction;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
namespace FenvaRex.Mobile.Droid.Fragments.Markets
{
    public class SearchFilterAdapter : MvxRecyclerAdapter
    {
        public SearchFilterAdapter(IMvxAndroidBindingContext bindingContext, IMvxTemplateSelector templateSelector)
            : base(bindingContext)
        {
            // The selector's result becomes viewType, which OnCreateViewHolder treats as a layout
            // resource id.
            ItemTemplateSelector = templateSelector;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // Create a new binding context this is needed to get the new binding context for cells
            var newBindingContext = new MvxAndroidBindingContext(parent.Context, BindingContext.LayoutInflaterHolder);
            // Inflated with attachToRoot false, because the RecyclerView attaches the row itself.
            var v = newBindingContext.BindingInflate(viewType, parent, false);

            // The label and setting layouts get their dedicated holders. Any other layout falls
            // back to a plain MvxRecyclerViewHolder that uses the same new binding context.
            switch (viewType)
            {
                case Resource.Layout.adapter_search_filter_item_label:
                    return new SearchFilterItemLabelViewHolder(v, newBindingContext);
                case Resource.Layout.adapter_search_filter_setting:
                    return new SearchFilterSettingViewHolder(v, newBindingContext);
            }
            return new MvxRecyclerViewHolder(v, newBindingContext);
        }
    }
}
