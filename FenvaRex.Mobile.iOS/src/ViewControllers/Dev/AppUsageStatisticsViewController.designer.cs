using Foundation;
using System.CodeDom.Compiler;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewControllers.Dev
{
    [global::Foundation.Register("AppUsageStatisticsViewController")]
    partial class AppUsageStatisticsViewController
    {
        [Outlet]
        UIKit.UITableView AppStatisticsTableView { get; set; }

        void ReleaseDesignerOutlets()
        {
            if (AppStatisticsTableView != null)
            {
                AppStatisticsTableView.Dispose();
                AppStatisticsTableView = null;
            }
        }
    }
}
