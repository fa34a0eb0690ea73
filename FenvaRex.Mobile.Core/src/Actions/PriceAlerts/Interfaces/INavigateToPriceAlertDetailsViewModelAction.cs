using FenvaRex.Mobile.Core.Actions.Common.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.PriceAlerts.Interfaces
{
    /// <summary>
    /// Opens the price alert details screen for a new or an existing alert.
    /// </summary>
    public interface INavigateToPriceAlertDetailsViewModelAction : INavigateToViewModelAction<IPriceAlertDetailsViewModel, IPriceAlertPrepareParams>
    {
    }
}
