/*
 * Opens the details screen for a tapped alert row. The row is cast to the full alert presentation
 * object, and its alert id and market are packed into prepare parameters. The details view model
 * is then navigated to with those parameters. No long-operation notice is shown, and nothing the
 * navigation returns is used.
 */
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.PriceAlerts.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;
using FenvaRex.Mobile.Core.NavigationResult.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.PriceAlerts;
using FenvaRex.Mobile.Core.PresentationObjects.PriceAlerts.Interfaces;
using FenvaRex.Mobile.Core.Services.Navigation.Interfaces;
using Microsoft.Extensions.Logging;

namespace FenvaRex.Mobile.Core.Commands.PriceAlerts
{
    /// <summary>
    /// Opens the details screen for a tapped alert from the list.
    /// </summary>
    public class ShowPriceAlertDetailsCommandBuilder
        : AsyncGuardedDataContextCommandBuilder<IPriceAlertsPO, IPriceAlertItemPO>, IShowPriceAlertDetailsCommandBuilder
    {
        private readonly IExtendedMvxNavigationService _navigationService;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ShowPriceAlertDetailsCommandBuilder(IExtendedMvxNavigationService navigationService)
        {
            _navigationService = navigationService;
        }

        /// <summary>
        /// Returning false means opening the details screen runs without the long-operation notice.
        /// </summary>
        protected override bool ShouldNotifyAboutLongOperation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => false;
        }

        /// <summary>
        /// The item is not null-checked. A null item fails when its alert id is read, and a row
        /// that is not an IPriceAlertPO fails at the cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override async Task ExecuteCommandAction(IPriceAlertItemPO item, CancellationToken cancellationToken = default)
        {
            // Copies the list item into the presentation object the details screen takes as its
            // navigation parameter.
            var priceAlertPO = (IPriceAlertPO)item;
            // Only the alert id and market are carried over to the details screen.
            var priceAlert = new PriceAlertPrepareParams(priceAlertPO.AlertId, priceAlertPO.Market);

            // The command stays running until this navigation call completes.
            await _navigationService.Navigate<IPriceAlertDetailsViewModel, IPriceAlertPrepareParams>(priceAlert);
        }
    }
}
