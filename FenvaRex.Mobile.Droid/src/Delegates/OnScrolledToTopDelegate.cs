/*
 * Callback taking the recycler view that reached its top.
 */
using AndroidX.RecyclerView.Widget;

namespace FenvaRex.Mobile.Droid.Delegates
{
    public delegate void OnScrolledToTopDelegate(RecyclerView recyclerView);
}
