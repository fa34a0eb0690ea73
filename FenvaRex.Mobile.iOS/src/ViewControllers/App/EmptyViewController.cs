/*
 * A MvvmCross view controller that adds nothing to its base class.
 */
using MvvmCross.Platforms.Ios.Views;

namespace FenvaRex.Mobile.iOS.ViewControllers.App
{
    public class EmptyViewController:MvxViewController
    {
    }
}
