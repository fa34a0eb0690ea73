/*
 * Adds RecyclerView helpers for smooth scrolling to a position with a custom scroller, and for
 * attaching a separator decoration that is returned to the caller.
 */
using Android.Content;
using AndroidX.RecyclerView.Widget;
using FenvaRex.Mobile.Droid.Decorators;
using FenvaRex.Mobile.Droid.Delegates;
using FenvaRex.Mobile.Droid.Scrollers;

namespace FenvaRex.Mobile.Droid.Extensions.RecyclerViewExtensions
{
    public static class RecyclerViewExtensions
    {
        public static void SmoothSnapToPosition(this RecyclerView recyclerView,
            int position,
            CalculateTimeForScrollingDelegate calculateTimeForScrollingDelegate = null)
        {
            // The optional timing delegate is handed to the scroller unchanged, null included.
            var smoothScroller = new CiLinearSmoothScroller(recyclerView.Context, width: -1, height: -1)
            {
                TargetPosition = position,
                CalculateTimeForScrollingDelegate = calculateTimeForScrollingDelegate
            };

            // The RecyclerView must already have a layout manager, since the scroll is started
            // through it.
            recyclerView.GetLayoutManager()
                .StartSmoothScroll(smoothScroller);
        }

        public static SeparatorItemDecoration AddItemSeparator(
            this RecyclerView recyclerView,
            bool shouldAddBottomSeparatorToFirstItem = true,
            bool shouldAddBottomSeparatorToLastItem = true,
            int? startSeparatorIndex = default)
        {
            var decorator = new SeparatorItemDecoration
            {
                StartSeparatorIndex = startSeparatorIndex,
                ShouldAddBottomSeparatorToLastItem = shouldAddBottomSeparatorToLastItem,
                ShouldAddTopSeparatorToFirstItem = shouldAddBottomSeparatorToFirstItem
            };

            recyclerView.AddItemDecoration(decorator);

            // The decoration is returned so the caller can later change or remove this same
            // instance.
            return decorator;
        }
    }
}
