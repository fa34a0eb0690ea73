/*
 * Grid layout manager that forces every child's width to an equal share of the space inside the
 * padding. All three layout-params factories pass their result through SpanLayoutSize, so children
 * get this width however their params are created.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using System;
using Android.Runtime;

namespace FenvaRex.Mobile.Droid.LayoutManagers
{
    public class SpanningGridLayoutManager : GridLayoutManager
    {
        public SpanningGridLayoutManager(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        public SpanningGridLayoutManager(Context context, int spanCount) : base(context, spanCount)
        {
        }

        public SpanningGridLayoutManager(Context context, int spanCount, int orientation, bool reverseLayout) : base(context, spanCount, orientation, reverseLayout)
        {
        }

        protected SpanningGridLayoutManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Width minus the left and right padding, read each time params are generated.
        /// </summary>
        private int HorizontalSpace => Width - PaddingRight - PaddingLeft;

        #region Overrides

        public override RecyclerView.LayoutParams GenerateLayoutParams(Context c, Android.Util.IAttributeSet attrs)
        {
            return SpanLayoutSize(base.GenerateLayoutParams(c, attrs));
        }

        public override RecyclerView.LayoutParams GenerateLayoutParams(ViewGroup.LayoutParams lp)
        {
            return SpanLayoutSize(base.GenerateLayoutParams(lp));
        }

        public override RecyclerView.LayoutParams GenerateDefaultLayoutParams()
        {
            return SpanLayoutSize(base.GenerateDefaultLayoutParams());
        }

        #endregion Overrides

        #region Private Methods

        private RecyclerView.LayoutParams SpanLayoutSize(RecyclerView.LayoutParams layoutParams)
        {
            // GridLayoutManager rejects span counts below one, so the divisor is never zero. A
            // width of 1000 with no padding and 3 spans gives 333 per child, leaving one pixel
            // unused.
            layoutParams.Width = HorizontalSpace / SpanCount;
            return layoutParams;
        }

        #endregion Private Methods
    }
}
