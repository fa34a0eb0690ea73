using FenvaRex.Mobile.Core.ViewModels.Dev;
using FenvaRex.Mobile.iOS.ViewControllers.Base;

namespace FenvaRex.Mobile.iOS.ViewControllers.Dev
{
    public partial class KVPSpoofingViewController : DetailViewControllerBase<KVPSpoofingViewModel>
    {
    }
}
