/*
 * Search-and-browse market results mix market rows, a search-tags row and a buy/sell header.
 * Everything is driven by the adapter acting as its own template selector. The explicit selector
 * maps each item type to a number that is read as a MarketViewType. GetItemLayoutId and
 * OnCreateViewHolder use that enum to pick the layout and the view holder. List refreshes are
 * moved to the main thread, and the header's position can be looked up in the copied items source.
 */
using Android.Views;
using AndroidX.RecyclerView.Widget;
using FenvaRex.Mobile.Droid.Adapters.Base;
using FenvaRex.Mobile.Droid.ViewHolders.Base;
using FenvaRex.Mobile.Droid.ViewHolders.Market;
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Linq;
using Microsoft.Maui.ApplicationModel;
using FenvaRex.Mobile.Droid.Enums;
using SOLRIRO.Markets.Application.PresentationObjects;
using SOLRIRO.Markets.Contracts.PresentationObjects;

namespace FenvaRex.Mobile.Droid.Adapters.Markets;

public class MarketsSearchAndBrowseAdapter(IMvxAndroidBindingContext bindingContext)
    : SwipeMenuAdapterBase(bindingContext), IMvxTemplateSelector
{
    /// <summary>
    /// This property always returns the adapter itself, so the typed and explicit selector methods
    /// below are the only source of view types.
    /// </summary>
    public override IMvxTemplateSelector? ItemTemplateSelector => this;
    
    public override long GetItemId(int position)
    {
        // Market rows use their market Id as the item id. Any other row falls back to the base id.
        if (GetItem(position) is MarketPO market) return (int)market.Id;
        return base.GetItemId(position);
    }

    public int GetItemLayoutId(int fromViewType)
    {
        // Values outside the three handled cases fall back to the normal market layout.
        return (MarketViewType)fromViewType switch
        {
            MarketViewType.Normal => Resource.Layout.Markets_Normal_Layout,
            MarketViewType.SellBuyHeader => Resource.Layout.WatchListDetailTabs_Markets_MarketItem_Layout_Portrait,
            MarketViewType.SearchTags => Resource.Layout.SearchAndBrowse_Markets_MarketItem_Tag_Layout,
            _ => Resource.Layout.Markets_Normal_Layout
        };
    }

    public override int GetItemViewType(int position)
    {
        if (ItemTemplateSelector == null)
        {
            throw new InvalidOperationException("ItemTemplateSelector is null or not the default template selector");
        }

        var item = GetItem(position);
        // The call goes through the explicit IMvxTemplateSelector implementation at the end of the
        // class.
        return ItemTemplateSelector.GetItemViewType(item);
    }

    public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
    {
        var context = new MvxAndroidBindingContext(parent.Context, BindingContext.LayoutInflaterHolder);
        var view = InflateViewForHolder(parent, viewType, context);
        // Unmatched view types get a SubscriberViewHolder, while the layout falls back to the
        // normal market layout.
        return (MarketViewType)viewType switch
        {
            MarketViewType.Normal => new MarketViewHolder(view, context, this),
            MarketViewType.SearchTags => new SearchTagsViewHolder(view, context),
            MarketViewType.SellBuyHeader => new SellBuyHeaderViewHolder(view, context),
            _ => new SubscriberViewHolder(view, context)
        };
    }

    public override void NotifyDataSetChanged(NotifyCollectionChangedEventArgs e)
    {
        // The change details are dropped. A full refresh is queued on the main thread.
        MainThread.BeginInvokeOnMainThread(NotifyDataSetChanged);
    }

    public int GetMarketHeaderIndex()
    {
        // The method searches ItemsSourceCopy. It returns -1 when that copy is not an IList or
        // holds no MarketsHeaderPO, and otherwise the first header's index.
        if (ItemsSourceCopy is not IList items) return -1;
        var header = items.OfType<MarketsHeaderPO>().FirstOrDefault();
        return header != null ? items.IndexOf(header) : -1;
    }

    int IMvxTemplateSelector.GetItemViewType(object forItemObject)
    {
        // For example, a MarketPO yields 1, which is cast to MarketViewType in the methods above.
        // Unknown objects yield -1 and so reach their default branches.
        return forItemObject switch
        {
            MarketSearchTagsPO => 8,
            MarketPO => 1,
            MarketsHeaderPO => 7,
            _ => -1
        };  
    }
}
