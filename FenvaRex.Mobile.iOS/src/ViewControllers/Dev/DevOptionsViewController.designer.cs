using System.CodeDom.Compiler;
using Foundation;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewControllers.Dev
{
    [Register ("DevOptionsView")]
    partial class DevOptionsViewController
    {
        [Outlet]
        UIKit.UIButton CloseButton { get; set; }

        [Outlet]
        UIKit.UITableView DevOptionTableView { get; set; }

        [Outlet]
        UIKit.UILabel TitleLabel { get; set; }

        void ReleaseDesignerOutlets ()
        {
        }
    }
}
