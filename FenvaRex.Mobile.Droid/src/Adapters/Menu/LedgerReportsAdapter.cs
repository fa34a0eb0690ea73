/*
 * Ledger report rows share one layout and get holders that receive the adapter. An event is raised
 * whenever an item is fetched by position. Collection changes cause a full refresh on the calling
 * thread.
 */
using System;
using System.Collections.Specialized;
using Android.Content;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using FenvaRex.Mobile.Droid.Adapters.Base;
using FenvaRex.Mobile.Droid.ViewHolders.Menu;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace FenvaRex.Mobile.Droid.Adapters.Menu;

public class LedgerReportsAdapter(IMvxAndroidBindingContext bindingContext) : RecyclerAdapterBase(bindingContext)
{
    public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
    {
        var context = new MvxAndroidBindingContext(parent.Context, BindingContext.LayoutInflaterHolder);
        var view = context.BindingInflate(viewType, parent, false);
        return new LedgerReportViewHolder((View)view, context, this);
    }

    public override int GetItemViewType(int position)
    {
        // A single layout serves every position, and it is inflated by id in OnCreateViewHolder.
        return Resource.Layout.LedgerReport_Item_Layout;
    }

    /// <summary>
    /// The event fires on every GetItem call, before the item is returned, so it can fire more than
    /// once for the same position.
    /// </summary>
    public event EventHandler<int>? ItemWillBeDisplayed;

    public override object? GetItem(int viewPosition)
    {
        ItemWillBeDisplayed?.Invoke(this, viewPosition);
        return base.GetItem(viewPosition);
    }

    public override void NotifyDataSetChanged(NotifyCollectionChangedEventArgs e)
    {
        // The change arguments are ignored, and the parameterless full refresh runs on whatever
        // thread raised the change.
        base.NotifyDataSetChanged();
    }
}
