using FenvaRex.Mobile.Core.ViewModels.Dev;
using FenvaRex.Mobile.iOS.ViewControllers.Base;
using MvvmCross.Platforms.Ios.Presenters.Attributes;

namespace FenvaRex.Mobile.iOS.ViewControllers.Dev
{
    [MvxModalPresentation]
    public partial class DevOptionsViewController : ViewControllerBase<DevOptionsViewModel>
    {
    }
}
