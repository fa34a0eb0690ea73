using FenvaRex.Mobile.Core.ViewModels.Base;

namespace FenvaRex.Mobile.Core.ViewModels
{
    /// <summary>
    /// The alert the shell opens when the app comes back after the system killed it and the user's
    /// account is not in good order (NIGO).
    /// </summary>
    public class NigoAccountAlertViewModel : ViewModelBase
    {
    }
}
