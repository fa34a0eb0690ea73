using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Menu.Interfaces;
using MvvmCross.Navigation;

namespace FenvaRex.Mobile.Core.Actions.Menu
{
    /// <summary>
    /// Runs after the signals terms are accepted, and has both preference storage and navigation
    /// available to it.
    /// </summary>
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
    }
}
