using FenvaRex.Mobile.Core.Attributes;
using FenvaRex.Mobile.Core.ViewModels.Base;

namespace FenvaRex.Mobile.Core.ViewModels.AppSettings
{
    /// <summary>
    /// The two-factor authentication codes, shown once two-factor authentication is switched on.
    /// </summary>
    [Title("AuthenticationCodes")]
    public class AuthenticationCodesViewModel : ViewModelBase
    {
    }
}
