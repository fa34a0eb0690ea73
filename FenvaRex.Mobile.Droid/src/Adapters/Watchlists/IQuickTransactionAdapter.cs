/*
 * Lets quick-transaction rows record a height per item and read back the height a view holder
 * should take.
 */
using Android.Views;
using AndroidX.RecyclerView.Widget;

namespace FenvaRex.Mobile.Droid.Adapters.Watchlists
{
    public interface IQuickTransactionAdapter
    {
        void SetHeightForItem(object item, int height);
        int GetViewHolderDesiredHeight(RecyclerView.ViewHolder viewHolder);
    }
}
