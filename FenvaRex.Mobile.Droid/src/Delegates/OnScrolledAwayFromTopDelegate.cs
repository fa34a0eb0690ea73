/*
 * Callback taking the recycler view that scrolled away from its top.
 */
using AndroidX.RecyclerView.Widget;

namespace FenvaRex.Mobile.Droid.Delegates
{
    /// <summary>
    /// Callback taking the scrolled recycler view and its dx and dy offsets.
    /// </summary>
    public delegate void OnScrolledAwayFromTopDelegate(RecyclerView recyclerView);
}
