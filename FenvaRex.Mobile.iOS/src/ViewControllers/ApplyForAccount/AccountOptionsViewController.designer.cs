using Foundation;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewControllers.ApplyForAccount
{
    [Register("AccountOptionsViewController")]
    partial class AccountOptionsViewController
    {
        [Outlet]
        UITableView AccountOptionsTableView { get; set; }
        
        void ReleaseDesignerOutlets()
        {
            if (AccountOptionsTableView != null)
            {
                AccountOptionsTableView.Dispose();
                AccountOptionsTableView = null;
            }
        }
    }
}
