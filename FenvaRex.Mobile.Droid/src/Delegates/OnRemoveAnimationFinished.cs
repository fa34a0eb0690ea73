/*
 * Callback receiving the view holder whose remove animation finished.
 */
using AndroidX.RecyclerView.Widget;

namespace FenvaRex.Mobile.Droid.Delegates
{
    public delegate void OnRemoveAnimationFinished(RecyclerView.ViewHolder viewHolder);
}
