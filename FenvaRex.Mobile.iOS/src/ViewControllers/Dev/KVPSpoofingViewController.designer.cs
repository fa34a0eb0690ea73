using Foundation;
using System.CodeDom.Compiler;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewControllers.Dev
{
    [global::Foundation.Register("KVPSpoofingViewController")]
    partial class KVPSpoofingViewController
    {
        [Outlet]
        UIKit.UITableView KVPSpoofingTableView { get; set; }

        void ReleaseDesignerOutlets()
        {
            if (KVPSpoofingTableView != null)
            {
                KVPSpoofingTableView.Dispose();
                KVPSpoofingTableView = null;
            }
        }
    }
}
