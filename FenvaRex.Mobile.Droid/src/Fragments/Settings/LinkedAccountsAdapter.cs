/*
 * Recycler adapter for the linked accounts list that also serves as its own template selector. The
 * view type of each item is its layout resource id, so GetItemLayoutId returns its input
 * unchanged. GetItemViewType maps account items, section headers and separators to their layouts,
 * and OnCreateViewHolder inflates that layout and wraps it in the matching view holder.
 */
using Android.Views;
using AndroidX.RecyclerView.Widget;
using FenvaRex.Mobile.Core.PresentationObjects.Settings.Account;
using FenvaRex.Mobile.Core.PresentationObjects.Settings.Account.Interfaces;
using FenvaRex.Mobile.Droid.ViewHolders.Settings;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views;

namespace FenvaRex.Mobile.Droid.Fragments.Settings
{
    public class LinkedAccountsAdapter: MvxRecyclerAdapter, IMvxTemplateSelector
    {
        public LinkedAccountsAdapter(IMvxAndroidBindingContext bindingContext) : base(bindingContext)
        {
            // Makes the base adapter ask this class for view types and layout ids.
            ItemTemplateSelector = this;
        }

        public int GetItemLayoutId(int fromViewType)
        {
            return fromViewType;
        }

        public int GetItemViewType(object forItemObject)
        {
            switch (forItemObject)
            {
                case ILinkedAccountPO _:
                    return Resource.Layout.v2_item_linked_account;
                case LinkedAccountsSection _:
                    return Resource.Layout.v2_item_linked_accounts_section;
                case LinkedAccountsSeparator _:
                    return Resource.Layout.v2_item_linked_accounts_separator;
                // Items of any other type use the separator layout.
                default:
                    return Resource.Layout.v2_item_linked_accounts_separator;
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // Each row gets its own binding context, built from the parent's context and the
            // adapter's inflater holder, so row bindings stay apart from the list's.
            var itemBindingContext = new MvxAndroidBindingContext(parent.Context, BindingContext.LayoutInflaterHolder);
            var view = itemBindingContext.BindingInflate(viewType, parent, false);

            switch (viewType)
            {
                case Resource.Layout.v2_item_linked_account:
                    {
                        return new LinkedAccountViewHolder(view, itemBindingContext);
                    }
                case Resource.Layout.v2_item_linked_accounts_section:
                    {
                        return new LinkedAccountsSectionViewHolder(view, itemBindingContext);
                    }
                case Resource.Layout.v2_item_linked_accounts_separator:
                    {
                        return new LinkedAccountsSeparatorViewHolder(view, itemBindingContext);
                    }
                // A view type outside the three known layouts gets a separator holder, which
                // matches the separator fallback in GetItemViewType.
                default:
                    {
                        return new LinkedAccountsSeparatorViewHolder(view, itemBindingContext);
                    }
            }
        }
    }
}
