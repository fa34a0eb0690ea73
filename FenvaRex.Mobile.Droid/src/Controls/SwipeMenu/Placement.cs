/*
 * Side of a swipe menu; ISwipeMenuViewHolder.ShowMenu takes it.
 */
namespace FenvaRex.Mobile.Droid.Controls.SwipeMenu
{
    public enum Placement
    {
        Left,
        Right
    }
}
