/*
 * Supplies rows for the test account credentials list and acts as its own template selector, so
 * every item maps to the single cell_test_account_credentials layout. That layout id doubles as
 * the view type, and OnCreateViewHolder inflates it into a TestAccountCredentialsViewHolder with a
 * new per-row binding context.
 */
using Android.Views;
using FenvaRex.Mobile.Core.ViewModels.Dev;
using FenvaRex.Mobile.Droid.ViewHolders.Dev;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace FenvaRex.Mobile.Droid.Fragments.Dev;

public class TestAccountsCredentialsAdapter : MvxRecyclerAdapter, IMvxTemplateSelector
{
    public TestAccountsCredentialsAdapter(IMvxAndroidBindingContext bindingContext) : base(bindingContext)
    {
        ItemTemplateSelector = this as IMvxTemplateSelector;
    }

    public int GetItemLayoutId(int fromViewType) => fromViewType;

    public int GetItemViewType(object forItemObject) => Resource.Layout.cell_test_account_credentials;

    public override AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
    {
        // Shares the parent's layout inflater holder but keeps each row's bindings in their own
        // context.
        var context = new MvxAndroidBindingContext(
            parent.Context, BindingContext.LayoutInflaterHolder);

        var itemView = context.BindingInflate(viewType, parent, false);

        return new TestAccountCredentialsViewHolder(itemView, context);
    }
}
