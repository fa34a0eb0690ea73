/*
 * Contract for the price alerts screen, exposing its presentation object and two synchronous
 * commands, one to add an alert and one for a contextual menu.
 */
using FenvaRex.Mobile.Core.PresentationObjects.PriceAlerts.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.ViewModels.Interfaces
{
    public interface IPriceAlertsViewModel : IViewModelBase
    {
        IMvxCommand AddAlertContextCommand { get; }

        IMvxCommand ContextualMenuCommand { get; }

        IPriceAlertsPO PresentationObject { get; }
    }
}
