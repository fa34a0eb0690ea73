using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.Trade.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Knockouts.Interfaces;
using FenvaRex.Mobile.Core.Services.Navigation;
using FenvaRex.Mobile.Core.Services.Navigation.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.Commands.Trade
{
    /// <summary>
    /// Lets the user pick a knock-out level from an overlay and writes the pick back into the
    /// ticket's price chooser.
    /// </summary>
    public class SelectKnockoutLevelCommandBuilder : AsyncGuardedDataContextCommandBuilder<IKnockoutTradeTicketViewModel>, ISelectKnockoutLevelCommandBuilder
    {

        private readonly IExtendedMvxNavigationService _navigationService;

        public SelectKnockoutLevelCommandBuilder(IExtendedMvxNavigationService navigationService)
        {
            _navigationService = navigationService;
        }

        /// <summary>
        /// No long-operation notice, since the command mostly waits on the user in the overlay.
        /// </summary>
        protected override bool ShouldNotifyAboutLongOperation => false;

        private async Task HandleInternalAsync()
        {
            var knockoutPO = DataContext.KnockoutPriceChooser.KnockoutPO;
            // The outer Navigate awaits the result of the overlay opened by the inner navigation
            // action, so the level arrives only once the overlay closes.
            var knockoutLevelPO = await
                _navigationService.Navigate<IKnockoutLevelPO, IKnockoutLevelPO>(navigationAction: () =>
                    _navigationService.Navigate<SelectKnockoutLevelOverlayViewModel, KnockoutPriceChooserPO, IKnockoutLevelPO>(
                        knockoutPO));

            // A null result means the overlay closed without a choice, so the selected price stays
            // as it was.
            if (knockoutLevelPO != null)
            {
                DataContext.KnockoutPriceChooser.UpdateSelectedPrice(knockoutLevelPO);
            }
        }
    }
}
