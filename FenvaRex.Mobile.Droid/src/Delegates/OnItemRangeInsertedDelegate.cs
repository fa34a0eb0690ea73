/*
 * Callback taking the first inserted position and the number of inserted items.
 */
namespace FenvaRex.Mobile.Droid.Delegates
{
    public delegate void OnItemRangeInsertedDelegate(int positionStart, int itemCount);
}
