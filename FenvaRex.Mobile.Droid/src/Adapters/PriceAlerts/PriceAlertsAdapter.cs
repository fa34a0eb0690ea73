/*
 * Price alert rows are swipeable and come in three kinds. Footer items get the footer layout.
 * Other items must be price alerts, and their ShouldShowMarketName flag chooses between the
 * market-title layout and the plain alert layout. Setting the items source, collection changes and
 * refreshes are all run through the Activity that owns the inflater's context.
 */
using Android.App;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using FenvaRex.Mobile.Droid.Adapters.Base;
using FenvaRex.Mobile.Droid.ViewHolders.PriceAlert;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using System;
using System.Collections;
using System.Collections.Specialized;
using SOLRIRO.PriceAlerts.Application.PresentationObjects.Interfaces;

namespace FenvaRex.Mobile.Droid.Adapters.PriceAlerts;

public class PriceAlertsAdapter(IMvxAndroidBindingContext bindingContext) : SwipeMenuAdapterBase(bindingContext)
{
    public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
    {
        var bindingContext = new MvxAndroidBindingContext(parent.Context, BindingContext.LayoutInflaterHolder);
        var view = bindingContext.BindingInflate(viewType, parent, false);
        // View types are layout ids, so the switch matches on the ids returned by GetItemViewType.
        switch (viewType)
        {
            case Resource.Layout.PriceAlertsView_Item_Layout:
                return new PriceAlertViewHolder(view, bindingContext, this);
            case Resource.Layout.PriceAlertsView_Item_MarketTitle_Layout:
                return new PriceAlertMarketOverviewViewHolder(view, bindingContext, this);
            case Resource.Layout.PriceAlertsView_Footer_Layout:
                return new PriceAlertFooterViewHolder(view, bindingContext);
            default:
                return new MvxRecyclerViewHolder(view, bindingContext);
        }
    }

    public override int GetItemViewType(int position)
    {
        var item = GetItem(position);
        // The footer is checked first. Any other item is cast to IPriceAlertPO, and a different
        // type throws InvalidCastException.
        if (item is IPriceAlertFooterPO)
            return Resource.Layout.PriceAlertsView_Footer_Layout;
        // When ShouldShowMarketName is false, the row uses the market-title layout. When it is
        // true, the row uses the plain alert layout.
        return !((IPriceAlertPO)item).ShouldShowMarketName
            ? Resource.Layout.PriceAlertsView_Item_MarketTitle_Layout
            : Resource.Layout.PriceAlertsView_Item_Layout;
    }

    public override void NotifyDataSetChanged(NotifyCollectionChangedEventArgs e)
    {
        RunOnUiThread(NotifyDataSetChanged);
    }

    protected override void SetItemsSource(IEnumerable value)
    {
        // Even setting the items source goes through the Activity's UI thread.
        RunOnUiThread(() => base.SetItemsSource(value));
    }

    protected override void OnItemsSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        RunOnUiThread(() => base.OnItemsSourceCollectionChanged(sender, e));
    }

    private void RunOnUiThread(Action action)
    {
        // If no Activity can be reached through the binding context's inflater, the action is not
        // run at all.
        if (BindingContext?.LayoutInflaterHolder?.LayoutInflater?.Context is Activity activity) activity.RunOnUiThread(action);
    }
}
