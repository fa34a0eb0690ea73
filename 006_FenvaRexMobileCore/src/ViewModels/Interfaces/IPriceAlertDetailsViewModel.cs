using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;

namespace FenvaRex.Mobile.Core.ViewModels.Interfaces
{
    /// <summary>
    /// The price alert creation and editing screen, prepared with the alert and its market.
    /// </summary>
    public interface IPriceAlertDetailsViewModel : IViewModelBase<IPriceAlertPrepareParams>
    {
    }
}
