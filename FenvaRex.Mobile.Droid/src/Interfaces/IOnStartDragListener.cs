/*
 * Listener told which view holder starts being dragged.
 */
using AndroidX.RecyclerView.Widget;

namespace FenvaRex.Mobile.Droid.Interfaces
{
    public interface IOnStartDragListener
    {
        void OnStartDrag(RecyclerView.ViewHolder viewHolder);
    }
}
