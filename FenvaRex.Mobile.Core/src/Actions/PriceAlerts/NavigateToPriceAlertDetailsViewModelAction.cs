using FenvaRex.Mobile.Core.Actions.Common;
using FenvaRex.Mobile.Core.Actions.PriceAlerts.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using MvvmCross.Navigation;

namespace FenvaRex.Mobile.Core.Actions.PriceAlerts
{
    /// <summary>
    /// Opens the price alert details screen for a new or an existing alert.
    /// </summary>
    public class NavigateToPriceAlertDetailsViewModelAction : NavigateToViewModelAction<IPriceAlertDetailsViewModel, IPriceAlertPrepareParams>, INavigateToPriceAlertDetailsViewModelAction
    {
        public NavigateToPriceAlertDetailsViewModelAction(IMvxNavigationService navigationService) : base(navigationService)
        {
        }
    }
}
