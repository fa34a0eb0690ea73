/*
 * Shows watchlist markets and acts as its own template selector. GetItemViewType derives a
 * MarketViewType from the edit state and each market's quick-trade state. GetItemLayoutId maps
 * that type to a layout, and OnCreateViewHolder creates the matching holder, passing the adapter
 * to every holder except the edit one. In edit state, each bound row gets a click listener that
 * runs DeleteItemCommand for its market. Row heights are cached by adapter position. The first
 * request measures an off-screen QuickTradeNormal view, which needs the RecyclerView captured in
 * OnAttachedToRecyclerView.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AndroidX.RecyclerView.Widget;
using Android.Views;
using Android.Widget;
using FenvaRex.Mobile.Droid.Adapters.Base;
using FenvaRex.Mobile.Droid.Interfaces;
using FenvaRex.Mobile.Droid.ViewHolders.Market;
using FenvaRex.Mobile.Droid.ViewHolders.Watchlists;
using FenvaRex.Mobile.Droid.Enums;
using FenvaRex.Mobile.Droid.Listeners;
using MvvmCross.Binding.Extensions;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using SOLRIRO.Watchlists.Application;
using SOLRIRO.Watchlists.Application.PresentationObjects;
using SOLRIRO.Watchlists.Application.PresentationObjects.Interfaces;
using Action = System.Action;
using FenvaRex.Mobile.Droid.ViewHolders.Base;

namespace FenvaRex.Mobile.Droid.Adapters.Watchlists
{
    public class WatchlistMarketsAdapter : EditableRecyclerAdapter, IMvxTemplateSelector, IQuickTransactionAdapter
    {
        /// <summary>
        /// Set on attach and cleared on detach. GetMeasuredViewHeight dereferences it, so a height
        /// can only be measured while the adapter is attached.
        /// </summary>
        private RecyclerView _recyclerView;
        /// <summary>
        /// Keys are adapter positions, not items. A cached height stays with its position when
        /// items are inserted, removed or moved, and nothing in this class clears entries.
        /// </summary>
        private readonly Dictionary<int, int> _rowHeights = new Dictionary<int, int>();

        public WatchlistMarketsAdapter(IMvxAndroidBindingContext bindingContext, IOnStartDragListener dragStartListener) : base(bindingContext, dragStartListener)
        {
        }

        /// <summary>
        /// Returning this sends both the view type and the layout lookup through the methods below.
        /// </summary>
        public override IMvxTemplateSelector ItemTemplateSelector { get => this; }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var context = new MvxAndroidBindingContext(parent.Context, BindingContext.LayoutInflaterHolder);
            var view = InflateViewForHolder(parent, viewType, context);

            // The view type is a MarketViewType value; a value with no case here gets
            // QuickTradeNonSwipeViewHolder.
            switch ((MarketViewType)viewType)
            {
                case MarketViewType.Edit:
                    return new EditWatchlistViewHolder(view, context);
                case MarketViewType.Normal:
                    return new WatchlistMarketViewHolder(view, context, this);
                case MarketViewType.QuickTradeNormal:
                    return new QuickTradeMarketViewHolder(view, context, this, (MarketViewType)viewType);
                case MarketViewType.QuickTradeFail:
                    return new QuickTradeFailedViewHolder(view, context, this, (MarketViewType)viewType);
                case MarketViewType.QuickTradeSuccess:
                    return new QuickTradeSuccessViewHolder(view, context, this, (MarketViewType)viewType);
                case MarketViewType.QuickTradeConfirmation:
                    return new QuickTradeConfirmationViewHolder(view, context, this, (MarketViewType)viewType);
                case MarketViewType.QuickTradeQuote:
                    return new QuickTradeQuoteViewHolder(view, context, this, (MarketViewType)viewType);
                default:
                    return new QuickTradeNonSwipeViewHolder(view, context, this, (MarketViewType)viewType);
            }
        }

        public override int GetItemViewType(int position)
        {
            if (ItemTemplateSelector == null)
            {
                throw new InvalidOperationException("ItemTemplateSelector is null or not the default template selector");
            }

            // The item is looked up by position and passed to the selector, which resolves to
            // GetItemViewType(object) below.
            var forItemObject = GetItem(position);
            return ItemTemplateSelector.GetItemViewType(forItemObject);
        }

        public int GetItemViewType(object forItemObject)
        {
            // Edit state overrides everything, so every row uses the edit layout regardless of its
            // quick-trade state.
            if (IsInEditState)
            {
                return (int)MarketViewType.Edit;
            }

            // Items that are not quick-trade markets, or have quick trading disabled, get Normal.
            // For example, an enabled market in state Quoting gets QuickTradeQuote, which
            // GetItemLayoutId maps to watchlist_quickTrade_quote.
            if (forItemObject is IQuickTradeMarketPO market && market.IsQuickTradingEnabled)
            {
                switch (market.TransactionState)
                {
                    case QuickTransactionState.ConfirmationFail:
                        return (int)MarketViewType.QuickTradeFail;

                    // A requested quote, pending or received, is shown with the quote layout.
                    case QuickTransactionState.Quoting:
                        return (int)MarketViewType.QuickTradeQuote;
                    case QuickTransactionState.ConfirmationPopup:
                        return (int)MarketViewType.QuickTradeConfirmation;

                    case QuickTransactionState.ConfirmationSuccess:
                        return (int)MarketViewType.QuickTradeSuccess;

                    // Any other transaction state gets QuickTradeNormal, which shares the
                    // watchlist_market layout with Normal but is built as a
                    // QuickTradeMarketViewHolder.
                    default:
                        return (int)MarketViewType.QuickTradeNormal;
                }
            }

            return (int)MarketViewType.Normal;
        }

        public int GetItemLayoutId(int fromViewType)
        {
            switch ((MarketViewType)fromViewType)
            {
                case MarketViewType.Edit:
                    return Resource.Layout.watchlist_editholder_remove;
                case MarketViewType.Normal:
                    return Resource.Layout.watchlist_market;
                case MarketViewType.QuickTradeNormal:
                    return Resource.Layout.watchlist_market;
                case MarketViewType.QuickTradeConfirmation:
                    return Resource.Layout.watchlist_quickTrade_confirmation;
                case MarketViewType.QuickTradeSuccess:
                    return Resource.Layout.watchlist_success_layout;
                case MarketViewType.QuickTradeFail:
                    return Resource.Layout.watchlist_quickTrade_fail;
                case MarketViewType.QuickTradeQuote:
                    return Resource.Layout.watchlist_quickTrade_quote;
                default:
                    return Resource.Layout.watchlist_market;
            }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // The base binding runs for every row; only rows in the edit layout continue past the
            // check below.
            base.OnBindViewHolder(holder, position);

            if (GetItemViewType(position) != (int)MarketViewType.Edit)
            {
                return;
            }

            // inject command
            var target = holder.ItemView.FindViewById<ImageView>(Resource.Id.edit_holder_parent_image_view);
            // The cast gives null if the item at that position is not a WatchlistMarketPO, and
            // that value is what the listener passes to the delete command.
            var marketItem = GetItemAtPosition(position);
            if (target == null)
            {
                return;
            }

            // A new listener is set on every bind, and SetOnClickListener replaces the old one, so
            // a recycled row deletes the market it currently shows.
            var onDeleteItemClickListener = new ClickListener((item) =>
            {
                DeleteItemCommand.Execute(item);
            }, marketItem);

            target.SetOnClickListener(onDeleteItemClickListener);
        }

        /// <summary>
        /// The item is resolved to its position; an item not found (-1) is ignored and nothing is
        /// cached.
        /// </summary>
        public void SetHeightForItem(object item, int height)
        {
            var index = GetViewPosition(item);
            if (index == -1)
            {
                return;
            }

            _rowHeights[index] = height;
        }

        /// <summary>
        /// A cached height for the holder's current position is returned as is. On a miss, a height
        /// is measured and stored, so later calls for that position reuse it.
        /// </summary>
        public int GetViewHolderDesiredHeight(RecyclerView.ViewHolder viewHolder)
        {
            if (_rowHeights.ContainsKey(viewHolder.AdapterPosition))
            {
                return _rowHeights[viewHolder.AdapterPosition];
            }

            // The height is always measured with the QuickTradeNormal view type, whatever type the
            // row currently shows.
            var height = GetMeasuredViewHeight(viewHolder.AdapterPosition, MarketViewType.QuickTradeNormal);
            _rowHeights[viewHolder.AdapterPosition] = height;

            return height;
        }

        public override void OnAttachedToRecyclerView(RecyclerView recyclerView)
        {
            base.OnAttachedToRecyclerView(recyclerView);
            _recyclerView = recyclerView;
        }

        /// <summary>
        /// Holders derived from SwipeMenuViewHolder have ReInitialize called before they are reused
        /// for another item.
        /// </summary>
        public override void OnViewRecycled(Java.Lang.Object holder)
        {
            base.OnViewRecycled(holder);
            if (holder is SwipeMenuViewHolder viewHolder)
            {
                viewHolder.ReInitialize();
            }
        }

        public override void OnDetachedFromRecyclerView(RecyclerView recyclerView)
        {
            base.OnDetachedFromRecyclerView(recyclerView);
            _recyclerView = null;
        }

        private int GetMeasuredViewHeight(int position, MarketViewType marketViewType)
        {
            // The item at the position is set as DataContext, so its bound values take part in the
            // measurement.
            var context = new MvxAndroidBindingContext(_recyclerView.Context, BindingContext.LayoutInflaterHolder);
            context.DataContext = GetItem(position);

            var tempView = InflateViewForHolder(_recyclerView, (int)marketViewType, context);
            // The width is fixed to the RecyclerView's width, and a height spec of 0 is
            // UNSPECIFIED, so the view takes as much height as its content needs. For example, a
            // 1080-pixel-wide list measures the row at exactly 1080 pixels wide.
            tempView.Measure(View.MeasureSpec.MakeMeasureSpec(_recyclerView.Width, MeasureSpecMode.Exactly), 0);
            return tempView.MeasuredHeight;
        }

        private WatchlistMarketPO GetItemAtPosition(int position)
        {
            // ElementAt walks the copied items source and throws if the position is past its end;
            // the as cast yields null for other item types.
            return ItemsSourceCopy.ElementAt(position) as WatchlistMarketPO;
        }
    }
}
