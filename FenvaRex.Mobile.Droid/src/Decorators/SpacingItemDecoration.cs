/*
 * RecyclerView item decorations that add space between items. SpacingItemDecoration puts Spacing
 * on the left or top edge of each item and skips the first line, or the first item of each line in
 * multi-column layouts. TopMarginItemDecoration turns a dp margin into pixels and adds it above
 * every item but the first.
 */
using Android.Graphics;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using FenvaRex.Mobile.Droid.Enums;
using FenvaRex.Mobile.Droid.Extensions;
using static Android.Views.View;

namespace FenvaRex.Mobile.Droid.Decorators
{
    public class SpacingItemDecoration : RecyclerView.ItemDecoration
    {
        private readonly ItemDecorationListOrientation _listOrientation;
        /// <summary>
        /// Number of items in each row or column of a grid. The default of 1 means a single line.
        /// </summary>
        private readonly int _itemsPerLine;

        public SpacingItemDecoration(int spacing, ItemDecorationOrientation orientation, ItemDecorationListOrientation listOrientation, int itemsPerLine = 1)
        {
            Spacing = spacing;
            Orientation = orientation;
            _listOrientation = listOrientation;
            _itemsPerLine = itemsPerLine;
        }

        public int Spacing { get; }
        public ItemDecorationOrientation Orientation { get; }

        private bool IsMulticolumn => _itemsPerLine > 1;

        /// <summary>
        /// Compares two different enum types by their numbers, so matching members of both enums
        /// must share the same numeric value.
        /// </summary>
        private bool AreDecorationAndListOrientationsMatching => (int)_listOrientation == (int)Orientation;

        public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent, RecyclerView.State state)
        {
            base.GetItemOffsets(outRect, view, parent, state);
            // Positions start at 0. An item with no adapter position gets -1, which IsInFirstLine
            // treats as being in the first line.
            var childPosition = parent.GetChildAdapterPosition(view);

            // When the orientations match, the first line gets no gap. With 3 items per line,
            // positions 0 to 2 get no offset and position 3 onward get Spacing.
            if (IsInFirstLine(childPosition) && AreDecorationAndListOrientationsMatching)
            {
                return;
            }

            // When they differ, each line's first item is skipped. With 3 per line, positions 0, 3
            // and 6 get none and position 4 (4 % 3 = 1) gets Spacing. In single-line lists every
            // item is offset, including position 0.
            if (IsMulticolumn && IsFirstInLine(childPosition) && !AreDecorationAndListOrientationsMatching)
            {
                return;
            }

            // Only the leading edge is set, so each gap sits before its item and the last item
            // gets no trailing space.
            if (Orientation == ItemDecorationOrientation.Horizontal)
            {
                outRect.Left = Spacing;
            }
            else
            {
                outRect.Top = Spacing;
            }
        }

        private bool IsFirstInLine(int childPosition)
            => childPosition % _itemsPerLine == 0;

        private bool IsInFirstLine(int childPosition)
            => childPosition < _itemsPerLine;
    }

    public class TopMarginItemDecoration : RecyclerView.ItemDecoration
    {
        private readonly int _topMargin;

        public TopMarginItemDecoration(int topMargin)
        {
            _topMargin = topMargin;
        }

        public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent, RecyclerView.State state)
        {
            base.GetItemOffsets(outRect, view, parent, state);

            // Position 0, and the -1 of an item with no adapter position, get no margin.
            if (parent.GetChildAdapterPosition(view) > 0)
            {
                // The margin is held in dp and converted to pixels on each call with the view's
                // context.
                outRect.Top = view.Context.DpToPx(_topMargin);
            }
        }
    }
}
