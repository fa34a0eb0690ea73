/*
 * Declares the builder for the command that tries to enable two-factor authentication, as a
 * partial class deriving from AsyncGuardedCommandBuilder. It receives five services, a navigation
 * service and four repositories or providers, and keeps each in a readonly field.
 */
using MvvmCross.Navigation;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.PresentationObjects;
using FenvaRex.Mobile.Core.ViewModels;

namespace FenvaRex.Mobile.Core.Commands.Authentication
{
    public partial class TryEnableTwoFactorAuthenticationCommandBuilder : AsyncGuardedCommandBuilder, ITryEnableTwoFactorAuthenticationCommandBuilder
    {
        /// <summary>
        /// Readonly, so each service is fixed after construction and shared by every execution of
        /// the command built from this instance.
        /// </summary>
        private readonly IMvxNavigationService _navigationService;
        private readonly IInterestingItemsRepository _interestingItemsRepository;
        private readonly IUserRepository _userRepository;
        private readonly ILocalizationProvider _localizationProvider;
        private readonly IClientPreferencesRepository _clientPreferencesRepository;

        /// <summary>
        /// All the dependencies are assigned as given, with no null checks, so a null argument is
        /// only noticed when the field is later used.
        /// </summary>
        public TryEnableTwoFactorAuthenticationCommandBuilder(IMvxNavigationService navigationService,
                                                              IInterestingItemsRepository interestingItemsRepository,
                                                              IUserRepository userRepository,
                                                              ILocalizationProvider localizationProvider,
                                                              IClientPreferencesRepository clientPreferencesRepository)
        {
            // Assignment order does not matter here, since no field is read during construction.
            _navigationService = navigationService;
            _interestingItemsRepository = interestingItemsRepository;
            _userRepository = userRepository;
            _localizationProvider = localizationProvider;
            _clientPreferencesRepository = clientPreferencesRepository;
        }
    }
}
