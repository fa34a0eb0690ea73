/*
 * Snaps a horizontal RecyclerView so that the child nearest its middle is centred, except when the
 * list rests at either end. Attaching subscribes to the view's ScrollChange event. When scrolling
 * goes idle after movement, the handler asks FindSnapView for the nearest child and smooth-scrolls
 * by that child's offset from the centre. The base LinearSnapHelper also calls FindSnapView, so
 * both paths share the one-shot _skipSnap flag, which ScrollTo(int) sets so the next snap attempt
 * is passed over.
 */
using AndroidX.RecyclerView.Widget;
using System;
using Android.Views;

namespace FenvaRex.Mobile.Droid.Helpers
{
    public class CenterSnapHelper : LinearSnapHelper
    {
        /// <summary>
        /// Set by every scroll change except the one that completes a scroll. The next idle change
        /// that finds it set triggers centring and clears it.
        /// </summary>
        private bool _scrolled;
        private RecyclerView _recyclerView;
        /// <summary>
        /// One-shot flag: the first FindSnapView call after it is set returns null and clears it.
        /// </summary>
        private bool _skipSnap;

        public override void AttachToRecyclerView(RecyclerView recyclerView)
        {
            _recyclerView = recyclerView;
            recyclerView.ScrollChange += RecyclerViewOnScrollChange;
            base.AttachToRecyclerView(recyclerView);
        }

        public void DetachFromRecyclerView()
        {
            if (_recyclerView != null)
                _recyclerView.ScrollChange -= RecyclerViewOnScrollChange;
            _recyclerView = null;
            // Calls the base directly with null, so the override's event subscription is not run
            // again.
            base.AttachToRecyclerView(null);
        }

        public override View FindSnapView(RecyclerView.LayoutManager layoutManager)
        {
            if (layoutManager == null)
                return null;

            if (_skipSnap)
            {
                _skipSnap = false;
                return null;
            }

            return FindCenterView(layoutManager, OrientationHelper.CreateHorizontalHelper(layoutManager));
        }

        public void ScrollTo(int viewPagerCurrentItem)
        {
            _recyclerView?.SmoothScrollToPosition(viewPagerCurrentItem);
            // Set after the scroll starts, so the snap attempt that follows this programmatic
            // scroll is skipped and does not pull the list to a different centre.
            _skipSnap = true;
        }

        public void ScrollTo(View view)
        {
            if (view == null)
                return;

            CenterInParent(view);
        }

        private void CenterInParent(View view)
        {
            if (_recyclerView == null)
                return;

            var layoutManager = _recyclerView.GetLayoutManager();
            var distanceToCenter = DistanceToCenter(view, OrientationHelper.CreateHorizontalHelper(layoutManager));
            _recyclerView.SmoothScrollBy(distanceToCenter, 0);
        }

        private void RecyclerViewOnScrollChange(object sender, View.ScrollChangeEventArgs e)
        {
            if (!(sender is RecyclerView recyclerView))
                return;

            // A scroll action has finished
            if (recyclerView.ScrollState == RecyclerView.ScrollStateIdle && _scrolled)
            {
                if (recyclerView.GetLayoutManager() != null)
                {
                    var view = FindSnapView(recyclerView.GetLayoutManager());
                    if (view != null)
                    {
                        CenterInParent(view);
                    }
                }

                _scrolled = false;
                return;
            }

            _scrolled = true;
        }

        private View FindCenterView(RecyclerView.LayoutManager layoutManager, OrientationHelper orientationHelper)
        {
            // The cast requires a LinearLayoutManager or a subclass of it; any other layout
            // manager throws InvalidCastException here.
            var linearLayoutManager = (LinearLayoutManager)layoutManager;

            var childCount = layoutManager.ChildCount;
            // There is no snap while the first item or the last adapter item is fully visible, so
            // the list can rest flush against either end. With no adapter, the right-hand side is
            // null and never matches.
            if (linearLayoutManager.FindFirstCompletelyVisibleItemPosition() == 0 || linearLayoutManager.FindLastCompletelyVisibleItemPosition() == _recyclerView.GetAdapter()?.ItemCount - 1)
                return null;

            if (childCount == 0)
                return null;

            View closestChild = null;
            // With End at 1080 the centre is 540. A child at X 400 that is 300 wide has its centre
            // at 550, so its distance is 10.
            var center = (orientationHelper.End / 2);
            var absClosest = int.MaxValue;

            for (var i = 0; i < childCount; i++)
            {
                var child = layoutManager.GetChildAt(i);
                var childCenter = (int)(child.GetX() + child.Width / 2);
                var absDistanceToCenter = System.Math.Abs(childCenter - center);

                if (absDistanceToCenter < absClosest)
                {
                    absClosest = absDistanceToCenter;
                    closestChild = child;
                }
            }

            return closestChild;
        }

        private static int DistanceToCenter(View targetView, OrientationHelper horizontalHelper)
        {
            var childCenter = (int)(targetView.GetX() + targetView.Width / 2);
            var containerCenter = horizontalHelper.End / 2;
            // Positive when the child sits right of centre. For the 550 against 540 example this
            // returns 10, and SmoothScrollBy(10, 0) moves the content left by that amount.
            return childCenter - containerCenter;
        }
    }
}
