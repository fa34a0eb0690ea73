/*
 * Builds the market overview pages: market details, price alerts, the details web view and news.
 * GetItemViewType maps each presentation object to a layout id, and OnCreateViewHolder inflates
 * that layout and creates the matching async view holder with the adapter's Context and the view
 * type. Every holder created is recorded, so that Dispose(true) can dispose each one and empty the
 * list before base disposal.
 */
using System;
using System.Collections.Generic;

using Android.Content;
using Android.Views;

using AndroidX.RecyclerView.Widget;

using FenvaRex.Mobile.Core.PresentationObjects.Market.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.News.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Droid.Adapters.Base;
using FenvaRex.Mobile.Droid.ViewHolders.Base;
using FenvaRex.Mobile.Droid.ViewHolders.Market.Overview;

using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;

using SOLRIRO.PriceAlerts.Application.PresentationObjects.Interfaces;

namespace FenvaRex.Mobile.Droid.Adapters.Transactions.TradeV2
{
    public class MarketOverviewViewPagerAdapter : CiViewPagerAdapterBase
    {
        /// <summary>
        /// Entries are added on every holder creation and removed only in Dispose, so the list
        /// holds every holder this adapter has ever made.
        /// </summary>
        private readonly IList<AsyncViewHolderBase> _viewHolders = new List<AsyncViewHolderBase>();

        public MarketOverviewViewPagerAdapter(Context context, IMvxAndroidBindingContext bindingContext, int initializeSelectedTabIndex) : base(context, bindingContext, initializeSelectedTabIndex)
        {
        }

        protected MarketOverviewViewPagerAdapter(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override int GetItemViewType(object forItemObject)
        {
            switch (forItemObject)
            {
                case IMarketDetailsPO _:
                    return Resource.Layout.market_details_cell;

                case IPriceAlertsPO _:
                    return Resource.Layout.price_alerts_cell;

                case IMarketDetailsWebViewPO _:
                    return Resource.Layout.market_details_webview;

                case INewsPO _:
                    return Resource.Layout.news_cell;

                default:
                    // Unlisted item types throw here, and so does null, since no type pattern
                    // matches it.
                    throw new NotImplementedException();
            }
        }
        
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // The local context is a fresh binding context for this holder; Context, passed to
            // each holder below, is the adapter's Android context.
            var context = new MvxAndroidBindingContext(parent.Context, BindingContext.LayoutInflaterHolder);
            var view = InflateViewForHolder(parent, viewType, context);

            AsyncViewHolderBase viewHolder;
            switch (viewType)
            {
                case Resource.Layout.market_details_cell:
                    viewHolder = new MarketDetailsViewHolder(view, context, Context, viewType);
                    break;
                case Resource.Layout.price_alerts_cell:
                    viewHolder = new PriceAlertsViewHolder(view, context, Context, viewType);
                    break;
                case Resource.Layout.market_details_webview:
                    viewHolder = new WebViewViewHolder(view, context, Context, viewType);
                    break;
                case Resource.Layout.news_cell:
                    viewHolder = new NewsViewHolder(view, context, Context, viewType);
                    break;
                default:
                    // An unknown view type throws before anything is added to _viewHolders.
                    throw new NotImplementedException();
            }
            _viewHolders.Add(viewHolder);
            return viewHolder;
        }

        protected override void Dispose(bool disposing)
        {
            // Holders are released only on an explicit dispose; when disposing is false, other
            // managed objects are left untouched, as the dispose pattern requires.
            if (disposing)
            {
                foreach (var viewHolder in _viewHolders)
                {
                    viewHolder.Dispose();
                }
                _viewHolders.Clear();
            }

            base.Dispose(disposing);
        }
    }
}
