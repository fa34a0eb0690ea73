using FenvaRex.Mobile.Core.ViewModels.Base;

namespace FenvaRex.Mobile.Core.ViewModels.Interfaces
{
    /// <summary>
    /// The inactivity timeout picker.
    /// </summary>
    public interface IInactivityTimeoutViewModel : IViewModelBase
    {
    }
}
