using Foundation;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.UILibrary
{
    partial class UILibraryNavigationItemViewCell
    {
        [Outlet]
        UIKit.UIButton NavigationButton { get; set; }

        void ReleaseDesignerOutlets ()
        {
            if (NavigationButton != null) {
                NavigationButton.Dispose ();
                NavigationButton = null;
            }
        }
    }
}
