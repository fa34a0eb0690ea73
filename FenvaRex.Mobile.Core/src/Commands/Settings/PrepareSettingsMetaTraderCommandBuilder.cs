/*
 * Builds the settings menu for one account variant by reusing every section builder of the base
 * class and replacing only the security section. The constructor passes all twelve dependencies to
 * the base unchanged, so the shared fields, commands and section logic behave exactly as in the
 * base. Only PrepareSecurityMenuSectionPO is overridden, and it builds its item list from the
 * base's protected item factories.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Settings.Interfaces;
using FenvaRex.Mobile.Core.Commands.Authentication;
using FenvaRex.Mobile.Core.Commands.Settings.Biometric;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Commands.Settings.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Menu;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces.Base;
using FenvaRex.Mobile.Core.Services.Interfaces;
using MvvmCross.Navigation;
using SOLRIRO.Spotlight.Services;

namespace FenvaRex.Mobile.Core.Commands.Settings
{
    /// <summary>
    /// Settings builder for third-party platform accounts. It shares every section with the base
    /// builder except security, which has no password login switch.
    /// </summary>
    public class PrepareSettingsMetaTraderCommandBuilder :
        PrepareSettingsCommandBuilderBase,
        IPrepareSettingsMetaTraderCommandBuilder
    {
        /// <summary>
        /// Adds no state of its own and forwards each dependency in the base's parameter order, so
        /// any change to the base constructor's parameters has to be repeated here.
        /// </summary>
        [method: MethodImpl(MethodImplOptions.NoInlining)]
        public PrepareSettingsMetaTraderCommandBuilder(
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

        /// <summary>
        /// Same order as the base security section, with the password login switch left out. Change
        /// password, two-factor authentication and PIN reset keep their relative order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override async Task<IMenuSectionPO> PrepareSecurityMenuSectionPO()
        {
            // Each item is awaited before the next is added, so the items are created one at a
            // time and the list order is the display order.
            var items = new CiObservableCollection<IMenuItemPOBase>();

            items.Add(await CreateChangePasswordItem());
            items.Add(await CreateTwoFactorAuthenticationItem());
            // CreatePasswordAuthMethodItem is never called here, so this variant gets no password
            // switch and no save handler for that preference.
            items.Add(await CreateResetPinItem());

            // Uses the same subtitle resource as the base, so the section heading is the same in
            // both variants.
            var section = new MenuSectionPO(items, SettingsMenuResourceNames.SETTINGS_SECTION_SUB_TITLE_SECURITY);

            return section;
        }
    }
}
