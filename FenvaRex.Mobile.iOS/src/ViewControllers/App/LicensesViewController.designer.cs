using Foundation;
using System.CodeDom.Compiler;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewControllers.App
{
    [Register ("LicensesViewController")]
    partial class LicensesViewController
    {
        [Outlet]
        UIKit.UITableView LicensesTableView { set; get; }
        
        void ReleaseDesignerOutlets ()
        {
            if (LicensesTableView != null)
            {
                LicensesTableView.Dispose ();
                LicensesTableView = null;
            }
        }
    }
}
