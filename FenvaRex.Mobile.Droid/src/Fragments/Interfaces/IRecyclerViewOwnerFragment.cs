/*
 * Lets a fragment owning a recycler view scroll it to the top.
 */
namespace FenvaRex.Mobile.Droid.Fragments.Interfaces
{
    public interface IRecyclerViewOwnerFragment
    {
        void ScrollToTop();
    }
}
