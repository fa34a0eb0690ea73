/*
 * Makes a navigation controller's bar translucent, which is the only default-layout setting
 * applied.
 */
using System.Collections.Immutable;
using UIKit;

namespace FenvaRex.Mobile.iOS.Extensions
{
    public static class NavigationBarExtensions
    {
        public static void SetDefaultNavigationBarLayout(this UINavigationController navigationController)
        {
            navigationController.NavigationBar.Translucent = true;
        }
    }
}
