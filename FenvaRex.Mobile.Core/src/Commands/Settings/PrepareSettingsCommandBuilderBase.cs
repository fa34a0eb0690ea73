/*
 * Builds the settings screen's menu sections as presentation objects for an ISettingsViewModel.
 * The sections are trading, profile, security, charts and watch list. Each Prepare method fills a
 * new collection in a fixed order and sets each item's starting state and text from stored client
 * preferences, configuration flags or repository values. Some items are added only when a service
 * or configuration flag allows it, and the collection is wrapped in a MenuSectionPO titled by a
 * resource key. Item callbacks send user actions into navigation or into commands built on demand
 * from the injected builders. SetUpCommands must run before a password change completes, and
 * CreateBiometricAuthItem must run before the biometric command turns the method off, because both
 * rely on fields these methods set.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Settings.Interfaces;
using FenvaRex.Mobile.Core.Commands.Authentication;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.Commands.Settings.Biometric;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.PresentationObjects.Menu;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces.Base;
using FenvaRex.Mobile.Core.Services;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.AppSettings;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Core.Localization;
using MvvmCross.Commands;
using MvvmCross.Localization;
using MvvmCross.Navigation;
using SOLRIRO.Spotlight.Services;

namespace FenvaRex.Mobile.Core.Commands.Settings
{
    public abstract partial class PrepareSettingsCommandBuilderBase :
        AsyncGuardedDataContextCommandBuilder<ISettingsViewModel>
    {
        /// <summary>
        /// Protected so that derived builders can navigate and read user data, for example in an
        /// overridden security section.
        /// </summary>
        protected readonly IMvxNavigationService NavigationService;
        protected readonly IUserRepository UserRepository;

        /// <summary>
        /// Its IsSupported flag decides whether the trading section gets a biometric switch at all.
        /// </summary>
        private readonly IBiometricAuthenticationService _biometricAuthenticationService;
        private readonly ITryEnableTwoFactorAuthenticationCommandBuilder _tryEnableTwoFactorAuthenticationCommandBuilder;
        private readonly ISetBiometricAuthMethodCommandBuilder _setBiometricAuthMethodCommandBuilder;
        private readonly ISetPasswordAuthMethodCommandBuilder _setPasswordAuthMethodCommandBuilder;
        private readonly IConfigService _configService;
        private readonly IClientPreferencesRepository _clientPreferencesRepository;
        private readonly IInterestingItemsRepository _interestingItemsRepository;
        /// <summary>
        /// A factory rather than a single instance, so each switch that needs a confirmation gets
        /// its own action with its own data context.
        /// </summary>
        private readonly Func<ISaveClientPreferenceWithConfirmationAction>
            _saveClientPreferenceWithConfirmationActionFactory;
        private readonly INavigateToChartsSettingsAction _navigateToChartsSettingsAction;
        /// <summary>
        /// Its AreAllHidden flag picks which tooltip link the watch list section offers.
        /// </summary>
        private readonly ISpotlightInteractor _spotlightInteractor;

        /// <summary>
        /// Set only by SetUpCommands and run after a successful password change, so it is null
        /// until SetUpCommands has been called.
        /// </summary>
        private IMvxAsyncCommand _tryEnableTwoFactorAuthenticationCommand;
        private IMvxAsyncCommand _setPasswordAuthMethodCommand;
        private IMvxAsyncCommand _setBiometricAuthMethodCommand;

        /// <summary>
        /// Holds the biometric switch so CommandSetBiometricAuthMethod can push the command's
        /// result back onto it. It stays null when the device does not support biometrics.
        /// </summary>
        private IMenuSwitchItemPO _biometricAuthItem;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PrepareSettingsCommandBuilderBase(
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
        {
            NavigationService = navigationService;
            _biometricAuthenticationService = biometricAuthenticationService;
            UserRepository = userRepository;
            _tryEnableTwoFactorAuthenticationCommandBuilder = tryEnableTwoFactorAuthenticationCommandBuilder;
            _setBiometricAuthMethodCommandBuilder = setBiometricAuthMethodCommandBuilder;
            _setPasswordAuthMethodCommandBuilder = setPasswordAuthMethodCommandBuilder;
            _configService = configService;
            _clientPreferencesRepository = clientPreferencesRepository;
            _interestingItemsRepository = interestingItemsRepository;
            _saveClientPreferenceWithConfirmationActionFactory = saveClientPreferenceWithConfirmationActionFactory;
            _navigateToChartsSettingsAction = navigateToChartsSettingsAction;
            _spotlightInteractor = spotlightInteractor;
        }

        /// <summary>
        /// Attaching a busy handler has no effect on this builder.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnBusyHandlerAttached(Type busyHandlerType)
        {
        }

        /// <summary>
        /// Must be called before CommandChangePassword's continuation runs, or the two-factor
        /// command it starts would still be null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void SetUpCommands()
        {
            _tryEnableTwoFactorAuthenticationCommand = new MvxAsyncCommand(CommandTryEnableTwoFactorAuthentication);
        }

        /// <summary>
        /// Item order is biometric (only if supported), hide-balance dialog, order confirmation,
        /// Google Analytics (only if enabled in configuration), then ignore trading restrictions.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private async Task<IMenuSectionPO> PrepareTradingMenuSectionPO()
        {
            var items = new CiObservableCollection<IMenuItemPOBase>();

            if (_biometricAuthenticationService.IsSupported)
            {
                items.Add(await CreateBiometricAuthItem());
            }

            // This item's state comes straight from a configuration flag, not from a stored client
            // preference.
            items.Add(CreateMultiLineDialogItem(_configService.Configuration.HideBalanceInformationDuringOrderContructionEnabled,
                SettingsMenuResourceNames.SETTINGS_MULTILINE_HIDE_ON_ORDER_MENU_ITEM_TEXT,
                SettingsMenuResourceNames.SETTINGS_MULTILINE_HIDE_ON_ORDER_MENU_ITEM_DESCRIPTION));

            // Order confirmation starts switched on when no preference has been stored yet, as the trade and order paths read it.
            items.Add(await CreateMultiLineSwitchItem(
                PreferenceKeys.ClientTERMS_SHOW_ORDER_CONFIRM,
                true,
                SettingsMenuResourceNames.SETTINGS_MULTILINE_SHOULD_ASK_FOR_CONFIRMATION_MENU_ITEM_TEXT,
                SettingsMenuResourceNames.SETTINGS_MULTILINE_SHOULD_ASK_FOR_CONFIRMATION_MENU_ITEM_DESCRIPTION));

            if (_configService.Configuration.UseGoogleAnalytics)
            {
                items.Add(await CreateGoogleAnalyticsSwitchItem());
            }

            items.Add(await CreateIgnoreTradingRestrictionsSwitchItem());

            var section = new MenuSectionPO(items, SettingsMenuResourceNames.SETTINGS_SECTION_SUB_TITLE_TRADING);
            return section;
        }

        /// <summary>
        /// The CDD item comes first. The two hide switches are built from configuration flags,
        /// unlike the preference-backed items before them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private async Task<IMenuSectionPO> PrepareProfileMenuSectionPO()
        {
            var items = new CiObservableCollection<IMenuItemPOBase>();

            items.Add(await CreateCddItem());
            items.Add(await CreatePopularAmountsManagementItem());
            items.Add(await CreateNewsSwitchItem());
            items.Add(CreateMultiSwitchItem(
                _configService.Configuration.HideBalanceInformationEnabled,
                SettingsMenuResourceNames.SETTINGS_SWITCH_HIDE_BALANCE_MENU_ITEM_TEXT));
            items.Add(CreateMultiSwitchItem(
                _configService.Configuration.HidePositionsEnabled,
                SettingsMenuResourceNames.SETTINGS_SWITCH_HIDE_POSITIONS_MENU_ITEM_TEXT));

            var section = new MenuSectionPO(items, SettingsMenuResourceNames.SETTINGS_SECTION_SUB_TITLE_PROFILE);
            return section;
        }

        /// <summary>
        /// Virtual so that a derived builder can replace the security items. The base order is
        /// change password, two-factor, password method, then reset PIN.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual async Task<IMenuSectionPO> PrepareSecurityMenuSectionPO()
        {
            var items = new CiObservableCollection<IMenuItemPOBase>();

            items.Add(await CreateChangePasswordItem());
            items.Add(await CreateTwoFactorAuthenticationItem());
            items.Add(await CreatePasswordAuthMethodItem());
            items.Add(await CreateResetPinItem());

            var section = new MenuSectionPO(items, SettingsMenuResourceNames.SETTINGS_SECTION_SUB_TITLE_SECURITY);
            return section;
        }

        /// <summary>
        /// The last entry is a plain info item carrying the reset-to-default text, with no callback
        /// attached here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private async Task<IMenuSectionPO> PrepareChartsMenuSectionPO()
        {
            var items = new CiObservableCollection<IMenuItemPOBase>();

            items.Add(await CreateHaveProTradingViewSwitchItem());
            items.Add(await CreateLinkOrientationSwitchItem());
            items.Add(await CreateChartsOverlaysMenuInfoItem());
            items.Add(CreateMenuInfoItem(ChartsMenuResourceNames.TEXT_RESET_TO_DEFAULT));

            var section = new MenuSectionPO(items, SettingsMenuResourceNames.SETTINGS_SECTION_SUB_TITLE_CHART);
            return section;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private async Task<IMenuSectionPO> PrepareWatchListMenuSectionPO()
        {
            var items = new CiObservableCollection<IMenuItemPOBase>();

            items.Add(await CreateShowWatchlistUpdatedSwitchItem());
            items.Add(await CreateShowWatchlistCrudSwitchItem());

            var usePublicWatchlistProvider = _configService.Configuration.UsePublicWatchlistProvider;
            var isCreateWatchlistBlocked = _configService.Configuration.IsCreateWatchlistBlocked;

            // This reduces to "not a public provider, or creation not blocked". So the delete
            // switch is hidden only when the public provider is in use and creating watch lists is
            // blocked. With true/true it is hidden; with true/false, false/true or false/false it
            // is shown.
            if (usePublicWatchlistProvider && !isCreateWatchlistBlocked || !usePublicWatchlistProvider)
            {
                items.Add(await CreateShowWatchlistDeleteSwitchItem());
            }

            items.Add(await CreateShowWatchlistSuggestionsSwitchItem());
            items.Add(await CreateUseVoiceOverEnhancementsSwitchItem());
            items.Add(await CreateShowFind24StatisticsSwitchItem());
            items.Add(await CreateShowPerformanceDataSwitchItem());

            // The link offers the opposite of the current state. While tooltips are hidden it
            // offers to show them, otherwise it offers to hide them.
            items.Add(CreateAlwaysActionLink(
                _spotlightInteractor.AreAllHidden
                    ? SettingsMenuResourceNames.SETTINGS_ACTION_SHOW_WATCHLIST_TOOLTIPS
                    : SettingsMenuResourceNames.SETTINGS_ACTION_HIDE_WATCHLIST_TOOLTIPS,
                ExecutionContext));

            var section = new MenuSectionPO(items, SettingsMenuResourceNames.SETTINGS_SECTION_SUB_TITLE_WATCHLIST);
            return section;
        }

        /// <summary>
        /// The stored preference is ignored for the toggle state here. When nothing is stored, the
        /// switch's default is on only if the cached Firebase permission toggle equals
        /// ToggleState.Active.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Task<IMenuSwitchItemPO> CreateGoogleAnalyticsSwitchItem()
        {
            return CreateDefaultSwitchItem(
                key: PreferenceKeys.UseGoogleAnalytics,
                defaultValue: true,
                text: AppResourceNames.TEXT_GOOGLE_ANALYTICS_AGREEMENT,
                shouldUseToggleState: false,
                getDefaultValueAsync: async () =>
                {
                    var stateToggleState = await _clientPreferencesRepository.GetPreferenceCachedAsync<ToggleState>(
                        PreferenceKeys.ClientIsAllowedToUseFirebase, ct: default);

                    return stateToggleState.Value == ToggleState.Active;
                });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private async Task<IMenuSwitchItemPO> CreateIgnoreTradingRestrictionsSwitchItem()
        {
            // A new action for each call, so this switch's confirmation state is not shared with
            // other items.
            var action = _saveClientPreferenceWithConfirmationActionFactory();

            const string key = PreferenceKeys.ClientCan_Override_Trading_Limits;
            const bool shouldUseToggleState = false;

            // The callback returns nothing, so it is async void. The confirmation and save
            // continue after the switch change has returned.
            async void OnSwitchItemPOValueChanged(bool isOn)
            {
                await action.ExecuteWithConfirmationAsync(
                    key,
                    isOn,
                    AppResourceNames.TEXT_SPREAD_BETTING_UNDERSTAND_RISK,
                    shouldUseToggleState,
                    cancellationToken: default);
            }

            var defaultSwitchItem = await CreateDefaultSwitchItem(
                key,
                defaultValue: false,
                text: AppResourceNames.TEXT_IGNORE_TRADING_RESTRICTIONS,
                shouldUseToggleState: shouldUseToggleState,
                onSwitchItemPOValueChanged: OnSwitchItemPOValueChanged);

            // The action gets the switch as its data context only after the item exists, which is
            // why the handler reaches the action through a captured local.
            action.AttachDataContext(defaultSwitchItem);
            return defaultSwitchItem;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Task<IMenuSwitchItemPO> CreateLinkOrientationSwitchItem()
        {
            const string textKey = ChartsMenuResourceNames.TEXT_AUTO_ORIENTATION;
            var descriptionKey = ChartsMenuResourceNames.TEXT_AUTO_ORIENTATION_DESCRIPTION;

            return CreateMultiLineSwitchItem(
                PreferenceKeys.AutomaticallyControlChartOrientation,
                defaultValue: false,
                text: textKey,
                description: descriptionKey);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private async Task<IMenuSwitchItemPO> CreateChartsOverlaysMenuInfoItem()
        {
            // Read once while building. If no value is stored, volatility counts as fixed.
            var fixedVolatility = await _clientPreferencesRepository
                .GetPreferenceValueOrDefaultCachedAsync(PreferenceKeys.FixedVolatility, true);

            var indicatorsDescription = $"{FormatIndicators()}";

            var text = LocalizationProviderLocator.LocalizationProvider;
            // Gives the localized "Volatility" label followed by the localized word Fixed or
            // Automatic.
            var fixedVolatilityDescription = $"{text[AppResourceNames.TEXT_VOLATILITY]}: "
                                            + $"{text[fixedVolatility ? AppResourceNames.TEXT_FIXED : AppResourceNames.TEXT_AUTOMATIC]}";

            // The description has two lines: the indicator list, then the volatility setting.
            var descriptionToUse = indicatorsDescription + System.Environment.NewLine + fixedVolatilityDescription;

            var toggleMenuInfoPo = CreateMenuInfoItem(
                text: ChartsMenuResourceNames.TEXT_CHART_OVERLAYS_SUMMARY,
                description: descriptionToUse,
                canBeSelectedAndInteractive: true,
                showDivisionTop: true,
                showDivisionBottom: true,
                isDisclosureIndicatorVisible: true);

            // Tapping the summary opens the chart settings screen. The item is built as selectable
            // with a disclosure indicator for this reason.
            async void OnSelected(IMenuItemPOBase menuItemPOBase)
            {
                await _navigateToChartsSettingsAction.ExecuteAsync();
            }

            toggleMenuInfoPo.Selected = OnSelected;

            // Any change to the chart indicators preference rebuilds only the indicator line. The
            // volatility line keeps the text captured above, so a later volatility change shows
            // only when the section is built again.
            _clientPreferencesRepository.CreatePreferenceObserver(PreferenceKeys.ChartIndicators)
                                        .Subscribe(_ => toggleMenuInfoPo.Description = FormatIndicators() + System.Environment.NewLine + fixedVolatilityDescription);

            return toggleMenuInfoPo;
        }

        /// <summary>
        /// Builds the indicator line from the cached preference, using
        /// ToggleIndicatorsPreference.DefaultValue when nothing is stored. For example, VOL and BB
        /// become the localized volume and Bollinger bands texts, joined by JoinByCommaAndSpace.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string FormatIndicators()
        {
            var toggleIndicators = _clientPreferencesRepository.GetPreferenceValueOrDefaultCached(
                PreferenceKeys.ChartIndicators, ToggleIndicatorsPreference.DefaultValue);

            string GetFriendlyIndicatorTestByType(PrimaryIndicatorType value)
            {
                switch (value)
                {
                    case PrimaryIndicatorType.VOL:
                        return AppResourceNames.TEXT_VOLUME;
                    case PrimaryIndicatorType.MA:
                        return AppResourceNames.TEXT_MOVING_AVERAGE;
                    case PrimaryIndicatorType.BB:
                        return AppResourceNames.TEXT_BOLLINGER_BANDS;
                }

                // Any other indicator uses its enum name as the resource key for the lookup below.
                return value.ToString();
            }

            var indicators = toggleIndicators
                             .Select(value => LocalizationProviderLocator.LocalizationProvider[GetFriendlyIndicatorTestByType(value)])
                             .JoinByCommaAndSpace();

            // An empty or blank join, such as when no indicators are selected, shows the localized
            // "none" text instead.
            return string.IsNullOrWhiteSpace(indicators)
                ? LocalizationProviderLocator.LocalizationProvider[AppResourceNames.TEXT_NONE]
                : indicators;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private async Task<IMenuSwitchItemPO> CreateCddItem()
        {
            // Once CDD is completed, the item only reports "submitted". It is neither selectable
            // nor shows a disclosure indicator, so the navigation below cannot be triggered from
            // it.
            var cddCompleted = await _configService.GetCddCompleted();

            var toggleMenuInfoPo = CreateMenuInfoItem(
                text: SettingsMenuResourceNames.SETTINGS_MENU_ITEM_TEXT_CDD,
                description: cddCompleted
                    ? AppResourceNames.TEXT_CDD_SUBMITTED
                    : AppResourceNames.TEXT_CDD_NOT_SUBMITTED,
                canBeSelectedAndInteractive: !cddCompleted,
                showDivisionTop: false,
                showDivisionBottom: true,
                isDisclosureIndicatorVisible: !cddCompleted);

            async void OnSelected(IMenuItemPOBase menuItemPOBase)
            {
                await NavigationService.Navigate<CorporateDueDiligenceViewModel>().OrDefaultIfCancelled();
            }

            toggleMenuInfoPo.Selected = OnSelected;

            return toggleMenuInfoPo;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private async Task CommandChangePassword()
        {
            // The continuation runs after the change-password screen returns and tests its task
            // with IsDefaultResult. The awaited task ends when that check is done; the two-factor
            // command it may start is not awaited.
            await NavigationService.Navigate<ChangePasswordViewModel, bool>().ContinueWith(isSuccess =>
            {
                if (isSuccess.IsDefaultResult())
                {
                    _tryEnableTwoFactorAuthenticationCommand.ExecuteAsync();
                }
            });
        }

        /// <summary>
        /// When nothing is stored, the switch starts from whether the user repository reports
        /// two-factor authentication as required.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected Task<IMenuSwitchItemPO> CreateTwoFactorAuthenticationItem()
        {
            return CreateDefaultSwitchItem(
                key: PreferenceKeys.Security2FAKey,
                defaultValue: false,
                text: SettingsMenuResourceNames.SETTINGS_MENU_2FA,
                shouldUseToggleState: false,
                description: AppResourceNames.TEXT_2FA_NOT_REQUIRE_DAY,
                getDefaultValueAsync: () => UserRepository.GetIsSecurity2FARequiredAsync(default));
        }

        /// <summary>
        /// Builds a fresh command on every run. The authentication codes screen opens only when
        /// enabling reports success; a false result leaves the user on settings.
        /// </summary>
        private async Task CommandTryEnableTwoFactorAuthentication()
        {
            var success = await _tryEnableTwoFactorAuthenticationCommandBuilder.Build().ExecuteAsync(default);
            if (success)
            {
                await NavigationService.Navigate<AuthenticationCodesViewModel>();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private async Task<IMenuSwitchItemPO> CreateBiometricAuthItem()
        {
            // Positional arguments: preference key, default value off, text, and
            // shouldUseToggleState false; unset, the preference falls back to the device's biometric setting.
            var defaultSwitchItem = await CreateDefaultSwitchItem(
                PreferenceKeys.ClientSecurity_Biometric_Auth,
                false,
                SettingsMenuResourceNames.SETTINGS_SWITCH_USE_BIOMETRIC_MENU_ITEM_TEXT,
                false,
                getDefaultValueAsync: () => Task.FromResult(UserRepository.BiometricEnabled),
                onSwitchItemPOValueChanged: TryToggleBiometricAuthItem);
            // Kept so CommandSetBiometricAuthMethod can correct the switch later. It is assigned
            // only when this method runs, which happens only on supported devices.
            _biometricAuthItem = defaultSwitchItem;
            return defaultSwitchItem;
        }

        /// <summary>
        /// Unlike the biometric switch, this one passes shouldSaveWithHandler true and gives no
        /// async fallback for its default.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Task<IMenuSwitchItemPO> CreatePasswordAuthMethodItem()
        {
            return CreateDefaultSwitchItem(
                PreferenceKeys.ClientSecurity_Password_Auth,
                false,
                SettingsMenuResourceNames.SETTINGS_SWITCH_USE_PASSWORD_MENU_ITEM_TEXT,
                false,
                onSwitchItemPOValueChanged: TryTogglePasswordAuthItem,
                shouldSaveWithHandler: true);
        }

        /// <summary>
        /// A new command is built for each toggle. Only when turning the method off is the switch
        /// set to the command's result. For example, isOn false with a result of true puts the
        /// switch back on. When turning on, the switch is left as the user set it.
        /// </summary>
        private async Task CommandSetBiometricAuthMethod(bool isOn)
        {
            var biometricAuthMethodResult =
                await _setBiometricAuthMethodCommandBuilder.Build().ExecuteAsync(isOn, default);
            if (!isOn)
            {
                _biometricAuthItem.IsOn = biometricAuthMethodResult.Value;
            }
        }

        /// <summary>
        /// Returns the built command's task directly, so the caller awaits the password method
        /// change itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Task CommandSetBiometricAuthenticationPasswordAuthMethod(bool isOn)
        {
            return _setPasswordAuthMethodCommandBuilder.Build().ExecuteAsync(isOn, default);
        }
    }
}
