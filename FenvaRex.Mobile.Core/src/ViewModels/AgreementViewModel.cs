using FenvaRex.Mobile.Core.ViewModels.Base;

namespace FenvaRex.Mobile.Core.ViewModels
{
    /// <summary>
    /// The agreement screen, which the presentation info leaves out of its root-screen lookups.
    /// </summary>
    public class AgreementViewModel : ViewModelBase
    {
    }
}
