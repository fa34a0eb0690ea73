/*
 * Delegate type that takes an item and an optional existing controller, null by default, and
 * returns a controller.
 */
using MvvmCross.Platforms.Ios.Views;

namespace FenvaRex.Mobile.iOS.Delegates
{
    public delegate MvxViewController CreateOrRefreshViewControllerDelegate(object item, MvxViewController existingViewController = null);
}
