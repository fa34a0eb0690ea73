/*
 * MvvmCross recycler view holder notified when the spotlight finishes or restarts.
 */
using MvvmCross.DroidX.RecyclerView;

namespace FenvaRex.Mobile.Droid.Interfaces
{
    public interface ISpotlightViewHolder : IMvxRecyclerViewHolder
    {
        void OnSpotlightStatusChanged(bool isSpotlightFinished);
    }
}
