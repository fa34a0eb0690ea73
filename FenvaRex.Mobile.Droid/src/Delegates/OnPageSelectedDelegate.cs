/*
 * Callback taking the position of the page that became selected.
 */
namespace FenvaRex.Mobile.Droid.Delegates
{
    public delegate void OnPageSelectedDelegate(int position);
}
