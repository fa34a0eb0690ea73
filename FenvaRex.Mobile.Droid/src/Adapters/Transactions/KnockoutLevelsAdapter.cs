/*
 * Binds knockout-level rows into an MvxRecyclerView, using knockout_cell as the default row
 * template and an infinite-scroll delegate that loads more items without showing a loading
 * indicator. Each inflated view becomes a view holder: the delegate's progress-bar view gets a
 * plain MvxRecyclerViewHolder, and every other view gets a KnockoutLevelViewHolder.
 * Collection-change notifications are posted to the recycler view instead of being applied at
 * once.
 */
using System.Collections.Specialized;

using Android.Views;

using AndroidX.RecyclerView.Widget;

using FenvaRex.Mobile.Droid.Adapters.Base;
using FenvaRex.Mobile.Droid.UILibrary;
using FenvaRex.Mobile.Droid.ViewHolders.Transactions;

using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace FenvaRex.Mobile.Droid.Adapters.Transactions
{
    public class KnockoutLevelsAdapter : SubscribingRecyclerAdapter
    {
        private readonly MvxRecyclerView _recyclerView;

        public KnockoutLevelsAdapter(MvxRecyclerView recyclerView, IMvxAndroidBindingContext bindingContext) : base(bindingContext)
        {
            _recyclerView = recyclerView;
            InfiniteScrollRecyclerViewDelegate = new CiInfiniteScrollRecyclerViewDelegate(this) { ShowActivityIndicatorWhenLoadingMoreItems = false };
            DefaultItemTemplateId = Resource.Layout.knockout_cell;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var context = new MvxAndroidBindingContext(parent.Context, BindingContext.LayoutInflaterHolder);
            var view = InflateViewForHolder(parent, viewType, context);

            // If the delegate is null, the null-coalescing operator yields false, so the view is
            // treated as an ordinary knockout row.
            if (InfiniteScrollRecyclerViewDelegate?.IsProgressBarView(view) ?? false)
            {
                return new MvxRecyclerViewHolder(view, context);
            }
            
            return new KnockoutLevelViewHolder(view, context);
        }

        public override void NotifyDataSetChanged(NotifyCollectionChangedEventArgs e)
        {
            // Post queues the refresh on the view's message queue, so it runs on the UI thread
            // after the current work instead of inside the change event. The event arguments are
            // ignored, so every change becomes a whole-list refresh.
            _recyclerView.Post(() =>
            {
                base.NotifyDataSetChanged();
            });
        }
    }
}
