/*
 * Records in client preferences that the signals terms were accepted, then navigates to the smart
 * signals view model. The save is awaited first, so the preference is stored before the signals
 * screen opens.
 */
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Constants;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Menu.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using MvvmCross.Navigation;

namespace FenvaRex.Mobile.Core.Actions.Menu
{
    public class OnConfirmSignalsTermsAndConditionsAction
        : GuardedAction,
          IOnConfirmSignalsTermsAndConditionsAction
    {
        private readonly IMvxNavigationService _navigationService;
        private readonly IClientPreferencesRepository _clientPreferencesRepository;

        public OnConfirmSignalsTermsAndConditionsAction(
            IMvxNavigationService navigationService,
            IClientPreferencesRepository clientPreferencesRepository)
        {
            _navigationService = navigationService;
            _clientPreferencesRepository = clientPreferencesRepository;
        }

        /// <summary>
        /// The accepted terms are remembered, so the next signals click opens the signals at once.
        /// </summary>
        protected override async Task Execute(CancellationToken cancellationToken = default)
        {
            // The cancellation token is not passed to Save, so cancelling affects only the
            // navigation. If Save throws, the navigation is never reached.
            await _clientPreferencesRepository.Save(ClientPreferencesKeys.SignalsTermsAndConditions, true);
            await _navigationService.Navigate<ISmartSignalsViewModel>(cancellationToken: cancellationToken);
        }
    }
}
