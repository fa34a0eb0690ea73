/*
 * Callback receiving the view holder whose add animation finished.
 */
using AndroidX.RecyclerView.Widget;

namespace FenvaRex.Mobile.Droid.Delegates
{
    public delegate void OnAddAnimationFinished(RecyclerView.ViewHolder viewHolder);
}
