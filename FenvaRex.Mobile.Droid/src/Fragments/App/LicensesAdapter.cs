/*
 * Supplies the rows of a license list to a RecyclerView, acting as its own template selector so
 * that every item gets the same row layout. Each row is inflated through its own MvvmCross binding
 * context and wrapped in a LicenseItemViewHolder.
 */
using Android.Runtime;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using FenvaRex.Mobile.Core.ViewModels.App.ListItems;
using FenvaRex.Mobile.Core.ViewModels.App;
using FenvaRex.Mobile.Droid.Fragments.Base;
using FenvaRex.Mobile.Droid.UILibrary;
using FenvaRex.Mobile.Droid.ViewHolders.App;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using Android.OS;
using MvvmCross.Platforms.Android.Presenters.Attributes;

namespace FenvaRex.Mobile.Droid.Fragments.App
{
    public class LicensesAdapter : MvxRecyclerAdapter, IMvxTemplateSelector
    {
        public LicensesAdapter(IMvxAndroidBindingContext bindingContext) : base(bindingContext)
        {
            // Registering the adapter as its own selector routes view-type and layout lookups
            // through the two methods below.
            ItemTemplateSelector = this;
        }

        public int GetItemLayoutId(int fromViewType)
        {
            return fromViewType;
        }

        public int GetItemViewType(object forItemObject)
        {
            // Every item returns the layout resource id as its view type, so all rows share one
            // type.
            return Resource.Layout.licence_item_view;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var bindingContext = new MvxAndroidBindingContext(parent.Context, BindingContext.LayoutInflaterHolder); //creating a new binding context for the itemview.

            // attachToRoot is false because the RecyclerView adds the row view to the parent
            // itself.
            return new LicenseItemViewHolder(bindingContext.BindingInflate(viewType, parent, false), bindingContext);
        }
    }
}
