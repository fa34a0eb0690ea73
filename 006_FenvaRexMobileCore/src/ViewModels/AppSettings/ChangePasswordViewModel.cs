using FenvaRex.Mobile.Core.Attributes;
using FenvaRex.Mobile.Core.ViewModels.Base;

namespace FenvaRex.Mobile.Core.ViewModels.AppSettings
{
    /// <summary>
    /// Where the client changes the password, opened from the settings' security section.
    /// </summary>
    [Title("ChangePassword")]
    public class ChangePasswordViewModel : ViewModelBase
    {
    }
}
