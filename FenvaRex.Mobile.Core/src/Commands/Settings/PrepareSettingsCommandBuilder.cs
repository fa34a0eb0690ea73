/*
 * CFD-account variant of the settings builder, exposed as IPrepareSettingsCommandBuilder. It
 * passes its twelve dependencies to the base unchanged and overrides nothing. It therefore keeps
 * the base's default account-sections hook, which returns an empty sequence, so the screen shows
 * only the seven common sections.
 */
using System;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Settings.Interfaces;
using FenvaRex.Mobile.Core.Commands.Authentication;
using FenvaRex.Mobile.Core.Commands.Settings.Biometric;
using FenvaRex.Mobile.Core.Commands.Settings.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using MvvmCross.Navigation;
using SOLRIRO.Spotlight.Services;

namespace FenvaRex.Mobile.Core.Commands.Settings
{
    /// <summary>
    /// Settings builder for CFD accounts: every section of the base builder as it stands.
    /// </summary>
    public class PrepareSettingsCommandBuilder : PrepareSettingsCommandBuilderBase, IPrepareSettingsCommandBuilder
    {
        /// <summary>
        /// The dependencies are handed positionally to the base constructor in the order it
        /// declares them. Any dependency added to the base has to be threaded through here as well.
        /// </summary>
        public PrepareSettingsCommandBuilder(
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
            ISpotlightInteractor spotlightInteractor)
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
        }
    }
}
