/*
 * Draws thin separator lines over a RecyclerView's attached children after they are laid out. A
 * line goes under each child from StartSeparatorIndex onwards, optionally one along the top of the
 * first adapter item, and optionally one under the last attached child. All lines share one
 * ShapeDrawable whose paint holds SeparatorColor, so each line is drawn by resetting its bounds
 * and drawing again. No item offsets are reserved, so the lines paint over whatever lies at those
 * positions.
 */
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using FenvaRex.Mobile.Droid.Extensions;

namespace FenvaRex.Mobile.Droid.Decorators;

public class SeparatorItemDecoration : RecyclerView.ItemDecoration
{
    private readonly ShapeDrawable _shape;
    /// <summary>
    /// Separator height in dp, converted to pixels through the view's Context on every draw.
    /// </summary>
    private readonly int _separatorHeight = 1;
    private readonly Color _defaultSeparatorColor = Color.Gray;

    public SeparatorItemDecoration()
    {
        _shape = new ShapeDrawable();
        SeparatorColor = _defaultSeparatorColor;
    }

    public bool ShouldAddTopSeparatorToFirstItem { get; set; }

    public bool ShouldAddBottomSeparatorToLastItem { get; set; }

    public int? StartSeparatorIndex { get; set; }

    public Color SeparatorColor
    {
        get => _shape.Paint!.Color;
        set => _shape.Paint!.Color = value;
    }

    public override void OnDrawOver(Canvas? c, RecyclerView? parent, RecyclerView.State? state)
    {
        // Nothing is drawn for an empty list, which also guards the GetChildAt(0) call in
        // AddTopSeparatorIfNeeded.
        if (parent!.ChildCount == 0) return;
        
        int left = parent.PaddingLeft;
        int right = parent.Width - parent.PaddingLeft - parent.PaddingRight;

        AddTopSeparatorIfNeeded(c!, parent, in left, in right);

        int childCount = parent.ChildCount;
        if (!ShouldAddBottomSeparatorToLastItem)
        {
            childCount--;
        }

        // Indices count currently attached children, not adapter positions. For example, with 5
        // children, StartSeparatorIndex 2 and no last-item separator, childCount becomes 4 and
        // lines go under children 2 and 3.
        int startSeparatorIndex = StartSeparatorIndex ?? 0;
        for (int i = 0; i < childCount; i++)
        {
            View child = parent.GetChildAt(i);
            if (startSeparatorIndex <= i)
            {
                AddBottomSeparator(c!, child, left, right);
            }
        }
    }

    private void AddBottomSeparator(Canvas canvas, View child, int left, int right)
    {
        var layoutParams = (RecyclerView.LayoutParams)child.LayoutParameters!;
        int childBottom = child.Bottom + layoutParams.BottomMargin;
        int separatorBottom = childBottom + child.Context!.DpToPx(_separatorHeight);
        
        _shape.SetBounds(left, childBottom, right, separatorBottom);
        _shape.Draw(canvas);
    }

    private void AddTopSeparatorIfNeeded(Canvas canvas, RecyclerView parent, in int left, in int right)
    {
        View currentFirstItem = parent.GetChildAt(0)!;
        // The top line is drawn only while adapter item 0 is the first attached child, so it
        // scrolls away with that item.
        if (ShouldAddTopSeparatorToFirstItem && IsAbsoluteFirstItem(parent, currentFirstItem))
        {
            var layoutParams = (RecyclerView.LayoutParams)currentFirstItem.LayoutParameters!;
            int childTop = currentFirstItem.Top + layoutParams.TopMargin;
            int separatorTop = childTop + parent.Context!.DpToPx(_separatorHeight);
            
            _shape.SetBounds(left, childTop, right, separatorTop);
            _shape.Draw(canvas);
        }
    }

    private static bool IsAbsoluteFirstItem(RecyclerView parent, View currentFirstItem)
        => parent.GetChildAdapterPosition(currentFirstItem) == 0;
}
