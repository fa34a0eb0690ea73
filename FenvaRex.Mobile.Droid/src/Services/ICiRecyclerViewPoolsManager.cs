/*
 * Returns a recycled view pool per string key and can clear the pools.
 */
using AndroidX.RecyclerView.Widget;

namespace FenvaRex.Mobile.Droid.Services
{
    public interface ICiRecyclerViewPoolsManager
    {
        RecyclerView.RecycledViewPool GetPoolFor(string key);
        void ClearPools();
    }
}
