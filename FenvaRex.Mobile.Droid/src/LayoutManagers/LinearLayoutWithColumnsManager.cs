/*
 * Horizontal linear layout manager that sizes every child to an equal share of the width, so a set
 * number of columns fills the visible row. Each layout-params factory passes its result through
 * SpanLayoutSize. That method divides the space left after padding and spacing by the column
 * count.
 */
using System;
using Android.Content;
using Android.Util;
using Android.Views;
using AndroidX.RecyclerView.Widget;

namespace FenvaRex.Mobile.Droid.LayoutManagers
{
    public class LinearLayoutWithColumnsManager : LinearLayoutManager
    {
        private readonly int _columns;
        private readonly int _itemSpacing;
        private readonly int _firstItemPadding;
        private readonly int _lastItemPadding;

        /// <summary>
        /// Every constructor except the column one leaves _columns at zero, so SpanLayoutSize
        /// returns layout params unchanged.
        /// </summary>
        public LinearLayoutWithColumnsManager(Context context) : base(context)
        {
        }

        public LinearLayoutWithColumnsManager(Context context, Android.Util.IAttributeSet attrs, int defStyleAttr,
            int defStyleRes)
            : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        public LinearLayoutWithColumnsManager(Context context, int orientation, bool reverseLayout)
            : base(context, orientation, reverseLayout)
        {
        }

        public LinearLayoutWithColumnsManager(Context context, int columns, int itemSpacing, int firstItemPadding, int lastItemPadding) : base(context, LinearLayoutManager.Horizontal, false)
        {
            _columns = columns;
            _itemSpacing = itemSpacing;
            _firstItemPadding = firstItemPadding;
            _lastItemPadding = lastItemPadding;
        }

        protected LinearLayoutWithColumnsManager(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Example: width 1080, no padding, first and last padding of 32, spacing of 16 and 3
        /// columns. That gives 1080 - 64 - 32 = 984, so each item is 328 wide.
        /// </summary>
        private int HorizontalSpace => Width - PaddingRight - PaddingLeft - _firstItemPadding - _lastItemPadding - (_itemSpacing * (_columns - 1));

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
            // Guards the division for managers built without a column count.
            if (_columns == 0)
            {
                return layoutParams;
            }
            // Integer division drops any remainder. Width is read at the moment the params are
            // generated.
            layoutParams.Width = HorizontalSpace / _columns;
            return layoutParams;
        }

        #endregion Private Methods
    }
}
