/*
 * Returns a pair of views for an item in a two-column stack view.
 */
using Android.Views;

namespace FenvaRex.Mobile.Droid.UILibrary.Providers
{
    public interface ICiTwoColumnsStackViewItemsProvider
    {
        (View, View) GetViews(object item);
    }
}
