/*
 * Settings screen for the inactivity timeout; its behaviour all comes from the generic options
 * base class, specialised to the timeout model.
 */
using FenvaRex.Mobile.Core.Attributes;
using FenvaRex.Mobile.Core.ViewModels.AppSettings.Abstractions;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;

namespace FenvaRex.Mobile.Core.ViewModels.AppSettings
{
    [Title("InactivityTimeout")]
    public class InactivityTimeoutViewModel : OptionsViewModelBase<Models.InactivityTimeout>, IInactivityTimeoutViewModel
    {
    }
}
