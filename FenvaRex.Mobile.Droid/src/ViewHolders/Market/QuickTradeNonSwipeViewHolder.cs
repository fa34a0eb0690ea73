/*
 * A base for quick-trade rows that have no swipe menu; the failed and quote rows derive from it.
 * It builds the shared helper and binds the transaction state once at construction. After that, it
 * only rechecks the view height each time the row is attached. Unlike QuickTradeMarketViewHolder,
 * it never attaches helper events or adds a processing view.
 */
using System;
using Android.Views;
using FenvaRex.Mobile.Droid.Adapters.Watchlists;
using FenvaRex.Mobile.Droid.Enums;
using FenvaRex.Mobile.Droid.ViewHolders.Base;
using FenvaRex.Mobile.Droid.ViewHolders.Interfaces;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace FenvaRex.Mobile.Droid.ViewHolders.Market
{
    public class QuickTradeNonSwipeViewHolder : SubscriberViewHolder
    {
        public MarketViewType ViewType { get; }
        private readonly IQuickTradeViewHolderHelper _quickTradeViewHolderHelper;

        public QuickTradeNonSwipeViewHolder(View itemView, IMvxAndroidBindingContext context, IQuickTransactionAdapter adapter, MarketViewType viewType) : base(itemView, context)
        {
            ViewType = viewType;
            _quickTradeViewHolderHelper = new QuickTradeViewHolderHelper(context, adapter, this);
            _quickTradeViewHolderHelper.BindTransactionState();
        }

        /// <summary>
        /// The Android runtime uses this constructor to wrap an existing Java peer. It sets neither
        /// ViewType nor the helper.
        /// </summary>
        public QuickTradeNonSwipeViewHolder(IntPtr handle, Android.Runtime.JniHandleOwnership ownership) : base(handle, ownership)
        {
        }

        public override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            _quickTradeViewHolderHelper.UpdateViewHeightIfNeeded();
        }
    }
}
