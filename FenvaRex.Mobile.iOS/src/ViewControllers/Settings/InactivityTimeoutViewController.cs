/*
 * Options screen for choosing an InactivityTimeout; binding and selection come from
 * OptionsViewControllerBase.
 */
using FenvaRex.Mobile.Core.Models;
using FenvaRex.Mobile.Core.ViewModels.AppSettings;

namespace FenvaRex.Mobile.iOS.ViewControllers.Settings
{
    public class InactivityTimeoutViewController : OptionsViewControllerBase<InactivityTimeoutViewModel, InactivityTimeout>
    {
    }
}
