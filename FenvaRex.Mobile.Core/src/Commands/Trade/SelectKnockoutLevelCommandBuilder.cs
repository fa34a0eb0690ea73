using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.Trade.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Knockouts.Interfaces;
using FenvaRex.Mobile.Core.Services.Navigation;
using FenvaRex.Mobile.Core.Services.Navigation.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Trade;
using System.Threading;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.Commands.Trade
{
    /// <summary>
    /// Lets the user pick a knock-out level from the levels screen and writes the pick back into the
    /// ticket's selected level.
    /// </summary>
    public class SelectKnockoutLevelCommandBuilder : AsyncGuardedDataContextCommandBuilder<IKnockoutTradeTicketViewModel>, ISelectKnockoutLevelCommandBuilder
    {

        private readonly IExtendedMvxNavigationService _navigationService;

        public SelectKnockoutLevelCommandBuilder(IExtendedMvxNavigationService navigationService)
        {
            _navigationService = navigationService;
        }

        /// <summary>
        /// No long-operation notice, since the command mostly waits on the user on the levels screen.
        /// </summary>
        protected override bool ShouldNotifyAboutLongOperation => false;

        protected override Task ExecuteCommandAction(CancellationToken cancellationToken = default) => HandleInternalAsync();

        private async Task HandleInternalAsync()
        {
            var knockoutPO = DataContext.SelectedKnockoutLevel;
            // The navigation awaits the levels screen's result, so the level arrives only once the
            // screen closes.
            var knockoutLevelPO = await
                _navigationService.Navigate<KnockoutLevelsViewModel, IKnockoutLevelsViewModelParams, IKnockoutLevelPO>(
                    new KnockoutLevelsViewModelParams(knockoutPO, DataContext.MarketPO, DataContext.KnockoutLevels));

            // A null result means the screen closed without a choice, so the selected level stays
            // as it was.
            if (knockoutLevelPO != null)
            {
                DataContext.SelectedKnockoutLevel = knockoutLevelPO;
            }
        }
    }
}
