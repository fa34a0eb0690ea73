using AndroidX.RecyclerView.Widget;

namespace FenvaRex.Mobile.Droid.Delegates
{
    /// <summary>
    /// Called with the scroll deltas dx and dy in pixels.
    /// </summary>
    public delegate void OnScrolledDelegate(RecyclerView recyclerView, int dx, int dy);
}
