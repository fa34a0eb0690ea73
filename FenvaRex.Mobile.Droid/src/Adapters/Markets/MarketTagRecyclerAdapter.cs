/*
 * A list of market tags uses one item template. Collection changes are moved onto the main thread.
 */
using Android.Runtime;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using FenvaRex.Mobile.Droid.ViewHolders.Market;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using System.Collections.Specialized;

namespace FenvaRex.Mobile.Droid.Adapters.Markets;

public class MarketTagRecyclerAdapter(IMvxAndroidBindingContext bindingContext) : MvxRecyclerAdapter(bindingContext)
{
    public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
    {
        var context = new MvxAndroidBindingContext(parent.Context, BindingContext.LayoutInflaterHolder);
        // The selector's single ItemTemplateId is inflated and viewType is ignored.
        // ItemTemplateSelector must therefore be set before the first row is created.
        var view = context.BindingInflate(ItemTemplateSelector!.ItemTemplateId, parent, false);
        return new MarketTagViewHolder(view, context);
    }

    public override void NotifyDataSetChanged(NotifyCollectionChangedEventArgs e)
    {
        // The change details are dropped. A full refresh is queued on the main thread instead.
        Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(NotifyDataSetChanged);
    }
}
