/*
 * Adds extra space after the last adapter item of a RecyclerView: on its right edge for horizontal
 * lists, otherwise on its bottom edge.
 */
using Android.Graphics;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using FenvaRex.Mobile.Droid.Enums;

namespace FenvaRex.Mobile.Droid.Decorators;

public class LastItemPaddingDecoration : RecyclerView.ItemDecoration
{
    public LastItemPaddingDecoration(int padding, ItemDecorationOrientation orientation)
    {
        Padding = padding;
        Orientation = orientation;
    }

    public int Padding { get; }
    public ItemDecorationOrientation Orientation { get; }

    public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent, RecyclerView.State state)
    {
        base.GetItemOffsets(outRect, view, parent, state);
        
        // The last item is found from the adapter item count in state. For example, with 10 items
        // only position 9 gets the inset; all others keep the base offsets.
        if (parent.GetChildAdapterPosition(view) != state.ItemCount - 1) return;

        if (Orientation == ItemDecorationOrientation.Horizontal)
        {
            outRect.Right = Padding;
        }
        else
        {
            outRect.Bottom = Padding;
        }
    }
}
