/*
 * Adds extra space before the first adapter item of a RecyclerView: on its left edge for
 * horizontal lists, otherwise on its top edge. This insets the list content without padding the
 * RecyclerView itself.
 */
using Android.Graphics;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using FenvaRex.Mobile.Droid.Enums;

namespace FenvaRex.Mobile.Droid.Decorators;

public class FirstItemPaddingDecoration : RecyclerView.ItemDecoration
{
    public FirstItemPaddingDecoration(int padding, ItemDecorationOrientation orientation)
    {
        Padding = padding;
        Orientation = orientation;
    }

    public int Padding { get; }
    public ItemDecorationOrientation Orientation { get; }

    public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent, RecyclerView.State state)
    {
        base.GetItemOffsets(outRect, view, parent, state);
        
        // Only adapter position 0 gets the inset; every other item keeps the offsets set by the
        // base call.
        if (parent.GetChildAdapterPosition(view) != 0) return;

        if (Orientation == ItemDecorationOrientation.Horizontal)
        {
            outRect.Left = Padding;
        }
        else
        {
            outRect.Top = Padding;
        }
    }
}
