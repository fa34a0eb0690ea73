/*
 * A swipeable watchlist row with quick-trade behavior layered on top. The quick-trade work goes to
 * a QuickTradeViewHolderHelper built from the same context and adapter. The constructor binds the
 * transaction state and adds the processing view. Window attach and detach then subscribe and
 * unsubscribe the helper's events as a pair, and the row height is rechecked on every attach.
 */
using System;
using Android.Views;
using FenvaRex.Mobile.Droid.Adapters.Watchlists;
using FenvaRex.Mobile.Droid.Enums;
using FenvaRex.Mobile.Droid.Interfaces;
using FenvaRex.Mobile.Droid.ViewHolders.Interfaces;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace FenvaRex.Mobile.Droid.ViewHolders.Market
{
    public class QuickTradeMarketViewHolder : WatchlistMarketViewHolder
    {
        public MarketViewType ViewType { get; }
        private readonly IQuickTradeViewHolderHelper _quickTradeViewHolderHelper;

        public QuickTradeMarketViewHolder(View itemView, IMvxAndroidBindingContext context, ISwipeMenuAdapter swipeMenuAdapter, MarketViewType viewType) : base(itemView, context, swipeMenuAdapter)
        {
            ViewType = viewType;
            // The swipe adapter is cast with "as", so the helper gets null when the adapter does
            // not implement IQuickTransactionAdapter.
            _quickTradeViewHolderHelper = new QuickTradeViewHolderHelper(context, swipeMenuAdapter as IQuickTransactionAdapter, this);
            Bind();
        }

        /// <summary>
        /// The Android runtime uses this constructor to wrap an existing Java peer. It sets neither
        /// ViewType nor the helper.
        /// </summary>
        public QuickTradeMarketViewHolder(IntPtr handle, Android.Runtime.JniHandleOwnership ownership) : base(handle, ownership)
        {
        }

        public override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            // This pairs with DetachEvents in OnDetachedFromWindow, so the helper's events stay
            // subscribed only while the row is in a window.
            _quickTradeViewHolderHelper.AttachEvents();
            _quickTradeViewHolderHelper.UpdateViewHeightIfNeeded();
        }

        public override void OnDetachedFromWindow()
        {
            base.OnDetachedFromWindow();
            _quickTradeViewHolderHelper.DetachEvents();
        }
        
        /// <summary>
        /// The transaction state is bound before the processing view is added and bound.
        /// </summary>
        private void Bind()
        {
            _quickTradeViewHolderHelper.BindTransactionState();
            _quickTradeViewHolderHelper.AddAndBindProcessingView();
        }
    }
}
