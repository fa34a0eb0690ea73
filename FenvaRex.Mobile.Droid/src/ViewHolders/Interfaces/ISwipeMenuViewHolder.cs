/*
 * Spotlight-aware recycler view holder with swipe menus. Swiping can be switched on or off, a menu
 * shown on the left or right Placement, menus hidden asynchronously, and a swipe presented
 * asynchronously.
 */
using Android.Views;
using FenvaRex.Mobile.Droid.Controls.SwipeMenu;
using FenvaRex.Mobile.Droid.Interfaces;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Droid.ViewHolders.Interfaces
{
    public interface ISwipeMenuViewHolder : ISpotlightViewHolder
    {
        bool IsSwipingEnabled { get; set; }
        View ItemView { get; }
        Task HideMenusIfNeeded();
        void ShowMenu(Placement placement);
        Task PresentSwipe();
    }
}
