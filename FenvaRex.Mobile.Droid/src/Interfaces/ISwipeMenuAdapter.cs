/*
 * Spotlight-aware adapter that records which swipe-menu view holder is currently active.
 */
using FenvaRex.Mobile.Droid.Adapters.Base;
using FenvaRex.Mobile.Droid.ViewHolders.Interfaces;

namespace FenvaRex.Mobile.Droid.Interfaces
{
    public interface ISwipeMenuAdapter : ISpotlightAdapter
    {
        void SetActiveMenu(ISwipeMenuViewHolder swipeMenuViewHolder);
    }
}
