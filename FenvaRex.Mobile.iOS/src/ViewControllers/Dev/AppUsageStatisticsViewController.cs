/*
 * Detail screen bound to the app usage statistics view model, holding the table view's footer
 * height and estimated row height.
 */
using FenvaRex.Mobile.Core.ViewModels.Dev;
using FenvaRex.Mobile.iOS.ViewControllers.Base;

namespace FenvaRex.Mobile.iOS.ViewControllers.Dev
{
    public partial class AppUsageStatisticsViewController : DetailViewControllerBase<AppUsageStatisticsViewModel>
    {
        const int TableViewFooterHeight = 250;
        const int TableViewEstimatedRowHeight = 150;
    }
}
