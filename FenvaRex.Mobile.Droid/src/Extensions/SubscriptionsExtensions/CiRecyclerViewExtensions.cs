/*
 * Starts or stops the subscriptions of the items a CiRecyclerView currently shows. Both methods
 * read the inclusive range of visible adapter positions from a LinearLayoutManager and look up the
 * bound view holder at each position. When a holder's DataContext is an ISubscriber, they call
 * Subscribe or Unsubscribe on it. With any other layout manager, or a null view, both calls do
 * nothing.
 */
using System;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using FenvaRex.Mobile.Core.PresentationObjects.Interfaces;
using FenvaRex.Mobile.Droid.Adapters.Base;
using FenvaRex.Mobile.Droid.Controls.RecyclerViews;
using FenvaRex.Mobile.Droid.ViewHolders.Base;

namespace FenvaRex.Mobile.Droid.Extensions.SubscriptionsExtensions
{
    public static class CiRecyclerViewExtensions
    {
        public static void SubscribeVisibleItems(this CiRecyclerView recyclerView)
        {
            // An adapter flagged with IgnoreSubscribing blocks subscribing only.
            // UnsubscribeVisibleItems has no such check, so items can still be unsubscribed.
            if (recyclerView?.Adapter is SubscribingRecyclerAdapter subscribingRecyclerAdapter && subscribingRecyclerAdapter.IgnoreSubscribing)
            {
   	            return;
            }
            
            if ((recyclerView?.GetLayoutManager() as LinearLayoutManager) is LinearLayoutManager layoutManager)
            {
                var firstVisibleItemPosition = layoutManager.FindFirstVisibleItemPosition();
                var lastVisibleItemPosition = layoutManager.FindLastVisibleItemPosition();

                // Both ends are inclusive, so positions 3 to 7 visit five holders, and partly
                // visible items at the edges are included.
                for (int position = firstVisibleItemPosition; position <= lastVisibleItemPosition; position++)
                {
                    // A position may have no attached holder, or a holder of another type, and
                    // both cases are skipped.
                    if ((recyclerView?.FindViewHolderForAdapterPosition(position) as SubscriberViewHolder) is SubscriberViewHolder subscriberViewHolder)
                    {
                        if (subscriberViewHolder.DataContext is ISubscriber subscriber)
                        {
                            subscriber.Subscribe();
                        }
                    }
                }
            }
        }

        public static void UnsubscribeVisibleItems(this CiRecyclerView recyclerView)
        {
            // Mirrors SubscribeVisibleItems step for step, calling Unsubscribe instead of
            // Subscribe.
            if ((recyclerView?.GetLayoutManager() as LinearLayoutManager) is LinearLayoutManager layoutManager)
            {
                var firstVisibleItemPosition = layoutManager.FindFirstVisibleItemPosition();
                var lastVisibleItemPosition = layoutManager.FindLastVisibleItemPosition();

                for (int position = firstVisibleItemPosition; position <= lastVisibleItemPosition; position++)
                {
                    if ((recyclerView?.FindViewHolderForAdapterPosition(position) as SubscriberViewHolder) is SubscriberViewHolder subscriberViewHolder)
                    {
                        if (subscriberViewHolder.DataContext is ISubscriber subscriber)
                        {
                            subscriber.Unsubscribe();
                        }
                    }
                }
            }
        }
    }
}
