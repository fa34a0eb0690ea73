/*
 * The adapter lists countries with a single row layout and acts as its own template selector.
 */
using Android.Views;
using AndroidX.RecyclerView.Widget;
using FenvaRex.Mobile.Droid.ViewHolders.Login;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace FenvaRex.Mobile.Droid.Adapters.Login;

public class CountriesAdapter : MvxRecyclerAdapter, IMvxTemplateSelector
{
    public CountriesAdapter(IMvxAndroidBindingContext bindingContext) : base(bindingContext)
    {
        // Because the adapter is its own selector, every item's view type comes from the two
        // methods below.
        ItemTemplateSelector = this;
    }

    public int GetItemLayoutId(int fromViewType)
    {
        // The view type already is the layout id, so no mapping is needed.
        return fromViewType;
    }

    public int GetItemViewType(object forItemObject)
    {
        // Every item gets the same layout, whatever object it is.
        return Resource.Layout.Login_Country_Layout;
    }

    public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
    {
        var context = new MvxAndroidBindingContext(parent.Context, BindingContext.LayoutInflaterHolder);
        var view = context.BindingInflate(viewType, parent, false);
        return new CountryViewHolder(view, context);
    }
}
