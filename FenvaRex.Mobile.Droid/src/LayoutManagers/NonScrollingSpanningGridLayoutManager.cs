/*
 * Spanning grid layout manager with vertical scrolling turned off. It keeps the equal-width
 * children of its base class.
 */
using System;
using Android.Content;
using Android.Util;
using AndroidX.RecyclerView.Widget;
using Android.Runtime;

namespace FenvaRex.Mobile.Droid.LayoutManagers
{
    public class NonScrollingSpanningGridLayoutManager : SpanningGridLayoutManager
    {
        public NonScrollingSpanningGridLayoutManager(Context context, Android.Util.IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        public NonScrollingSpanningGridLayoutManager(Context context, int spanCount) : base(context, spanCount)
        {
        }

        public NonScrollingSpanningGridLayoutManager(Context context, int spanCount, int orientation, bool reverseLayout) : base(context, spanCount, orientation, reverseLayout)
        {
        }

        protected NonScrollingSpanningGridLayoutManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Returning false stops the RecyclerView from scrolling vertically itself, so it no longer
        /// consumes vertical drags.
        /// </summary>
        public override bool CanScrollVertically()
        {
            return false;
        }
    }
}
