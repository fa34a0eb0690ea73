/*
 * Equity-account variant of the settings builder. It forwards the twelve shared dependencies to
 * the base, keeps a localization service and a section factory of its own, and overrides the
 * account-sections hook. Through that hook, the base execution adds the language preference
 * section after all the common sections.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Settings.Interfaces;
using FenvaRex.Mobile.Core.Commands.Authentication;
using FenvaRex.Mobile.Core.Commands.Settings.Biometric;
using FenvaRex.Mobile.Core.Factories.PresentationObjects.Menu.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using MvvmCross.Navigation;
using SOLRIRO.Spotlight.Services;

namespace FenvaRex.Mobile.Core.Commands.Settings
{
    /// <summary>
    /// The equity account's settings: the common sections, then the language in use.
    /// </summary>
    public partial class PrepareSettingsCashEquityCommandBuilder
    {
        /// <summary>
        /// Kept only by this variant, on top of the dependencies the base holds.
        /// </summary>
        private readonly IResxLocalizationService _resxLocalizationService;
        private readonly IMenuSectionPOFactory _menuSectionPOFactory;

        /// <summary>
        /// The first twelve parameters go to the base positionally in the same order. Only the last
        /// two are specific to this variant.
        /// </summary>
        public PrepareSettingsCashEquityCommandBuilder(
            IMvxNavigationService navigationService,
            IBiometricAuthenticationService biometricAuthenticationService,
            IUserRepository userRepository,
            ITryEnableTwoFactorAuthenticationCommandBuilder tryEnableTwoFactorAuthenticationCommandBuilder,
            ISetBiometricAuthMethodCommandBuilder setBiometricAuthMethodCommandBuilder,
            ISetPasswordAuthMethodCommandBuilder setPasswordAuthMethodCommandBuilder,
            IConfigService configService,
            IClientPreferencesRepository clientPreferencesRepository,
            IInterestingItemsRepository interestingItemsRepository,
            Func<ISaveClientPreferenceWithConfirmationAction> saveClientPreferenceWithConfirmationActionFactory,
            INavigateToChartsSettingsAction navigateToChartsSettingsAction,
            ISpotlightInteractor spotlightInteractor,
            IResxLocalizationService resxLocalizationService,
            IMenuSectionPOFactory menuSectionPOFactory)
            : base(navigationService,
                   biometricAuthenticationService,
                   userRepository,
                   tryEnableTwoFactorAuthenticationCommandBuilder,
                   setBiometricAuthMethodCommandBuilder,
                   setPasswordAuthMethodCommandBuilder,
                   configService,
                   clientPreferencesRepository,
                   interestingItemsRepository,
                   saveClientPreferenceWithConfirmationActionFactory,
                   navigateToChartsSettingsAction,
                   spotlightInteractor)
        {
            _resxLocalizationService = resxLocalizationService;
            _menuSectionPOFactory = menuSectionPOFactory;
        }

        /// <summary>
        /// The base's ExecuteCommandAction appends this one-element sequence with AddRange after
        /// its seven common sections, so the language section shows last on the screen.
        /// </summary>
        protected override async Task<IEnumerable<IMenuSectionPO>> PrepareAccountMenuSectionsPO() =>
            new[] { await BuildSectionPreferenceLanguagePOAsync() };
    }
}
