/*
 * Lists news headlines and adds one footer row after them. A non-empty source reports one extra
 * row. The last position gets the footer view type, has no item, and inflates item_footer into a
 * plain holder, while other rows use item_news with HeadlineViewHolder. On a collection change,
 * the adapter notes the headline in the first child view and refreshes on the UI thread. It then
 * scrolls back to that headline's new index. CollectionChangedCompletion lets callers await the
 * end of that work.
 */
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using FenvaRex.Mobile.Core.PresentationObjects.News;
using FenvaRex.Mobile.Droid.ViewHolders.Base;
using MvvmCross.Binding.Extensions;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Microsoft.Maui.ApplicationModel;

namespace FenvaRex.Mobile.Droid.Adapters.Base
{
    public class HeadlineAdapter : MvxRecyclerAdapter
    {
        /// <summary>
        /// Replaced on each collection change; it completes after the refresh and scroll, or at
        /// once when there is no current activity.
        /// </summary>
        public Task CollectionChangedCompletion { get; private set; } = Task.CompletedTask;

        #region Constructors

        public HeadlineAdapter(RecyclerView recyclerView, IMvxAndroidBindingContext bindingContext)
            : base(bindingContext)
        {
            _recyclerView = recyclerView;
        }

        #endregion

        #region Overrides

        /// <summary>
        /// adding extra for footer
        /// </summary>
        public override int ItemCount
        {
            get
            {
                // An empty source gives 0 rows, so the footer never shows alone.
                if (ItemsSource == null ||
                    ItemsSource.Count() == 0)
                {
                    return 0;
                }

                return ItemsSource.Count() + NumberOfAdditionalViews;
            }
        }


        public override int GetItemViewType(int position)
        {
            // Example: 5 headlines give ItemCount 6, so position 5 is the footer and 0 to 4 are
            // news.
            if (position == (ItemCount - 1))
            {
                return FooterViewType;
            }

            return NewsViewType;
        }

        /// <summary>
        /// Overriding to remove error 'Expected a none footer view type'
        /// </summary>
        /// <param name="viewPosition"></param>
        /// <returns></returns>
        public override object? GetItem(int viewPosition)
        {
            // The footer position has no item in ItemsSource, so null is returned instead of
            // asking the base for index 5 of a 5-item source.
            if (viewPosition == (ItemCount - 1))
            {
                return null;
            }

            return base.GetItem(viewPosition);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var context = new MvxAndroidBindingContext(parent.Context, BindingContext.LayoutInflaterHolder);

            var itemLayoutId = viewType == FooterViewType
                ? Resource.Layout.item_footer
                : Resource.Layout.item_news;

            var view = context.BindingInflate(itemLayoutId, parent, false);
            // Only the footer holder gets its Id set, to the footer layout id.
            return viewType == FooterViewType
                ? new MvxRecyclerViewHolder(view, context) {Id = itemLayoutId}
                : new HeadlineViewHolder(view, context);
        }

        protected override void OnItemsSourceCollectionChanged(object sender,
            NotifyCollectionChangedEventArgs e)
        {
            var taskCompletionSource = new TaskCompletionSource<bool>();
            CollectionChangedCompletion = taskCompletionSource.Task;

            HeadlinePO headlinePO = null;
            // The first child is the first on-screen row; it is read before the refresh, while it
            // is still bound to the old data.
            if (_recyclerView.ChildCount > 0)
            {
                var firstVisibleItem = _recyclerView.GetChildAt(0);

                if (_recyclerView.GetChildViewHolder(firstVisibleItem) is MvxRecyclerViewHolder mvxRecyclerViewHolder)
                {
                    headlinePO = mvxRecyclerViewHolder.DataContext as HeadlinePO;
                }
            }

            // Without a current activity, the task completes and no refresh is made.
            if (Platform.CurrentActivity == null)
            {
                taskCompletionSource.SetResult(true);
                return;
            }

            Platform.CurrentActivity?.RunOnUiThread(() =>
            {
                // Runs on the UI thread because the change event may arrive on another thread, and
                // RecyclerView updates must happen on the UI thread.
                NotifyDataSetChanged();

                if (headlinePO == null)
                {
                    taskCompletionSource.SetResult(true);
                    return;
                }

                if (ItemsSource is not { } itemsSource) { taskCompletionSource.SetResult(true); return; }
                // The index is counted only among HeadlinePO items in the source.
                var headlines = itemsSource.OfType<HeadlinePO>().ToList();
                var index = headlines.IndexOf(headlinePO);

                _recyclerView?.ScrollToPosition(index);
                taskCompletionSource.SetResult(true);
            });
        }
        #endregion

        #region Fields

        /// <summary>
        /// View type values are also the results of GetItemViewType; only the footer value is
        /// checked when choosing a layout.
        /// </summary>
        private const int NewsViewType = 0;
        private const int FooterViewType = 1;
        /// <summary>
        /// Extra rows added after the source items, here just the footer.
        /// </summary>
        private const int NumberOfAdditionalViews = 1;

        private readonly RecyclerView _recyclerView;

        #endregion
    }
}
