/*
 * Fills the settings view model's section list. The async sections are awaited one after another,
 * the two navigation sections are added, and any variant sections are appended. The helpers below
 * build the rows: switches read and save client preferences, info rows show a state, and
 * navigation rows open a screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Menu;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces.Base;
using FenvaRex.Mobile.Core.ViewModels.AppSettings;
using MvvmCross.Commands;
using MvvmCross.Navigation;

namespace FenvaRex.Mobile.Core.Commands.Settings
{
    /// <summary>
    /// Fills the settings screen with its sections, and makes the rows: a switch shows the client
    /// preference stored under its key (or its default) and saves the new value on the server as it
    /// is switched, unless the row handles the change itself and is not saved too.
    /// </summary>
    public abstract partial class PrepareSettingsCommandBuilderBase
    {
        protected override async Task ExecuteCommandAction(CancellationToken cancellationToken = default)
        {
            // This runs before any row is built, because rows such as the change-password row take
            // a command at build time.
            SetUpCommands();

            // The list order is the display order. Each await finishes before the next section
            // starts, so sections are not built concurrently.
            var sections = new List<IMenuSectionPO>
            {
                await PrepareTradingMenuSectionPO(),
                await PrepareProfileMenuSectionPO(),
                await PrepareSecurityMenuSectionPO(),
                await PrepareChartsMenuSectionPO(),
                await PrepareWatchListMenuSectionPO(),
                PrepareNotificationsMenuSectionPO(),
                PrepareUpdatesIntervalsMenuSectionPO()
            };
            // Variant sections always come after the seven common ones. The base default adds
            // nothing.
            sections.AddRange(await PrepareAccountMenuSectionsPO());

            DataContext.SectionItems.ReplaceWith(sections);
        }

        /// <summary>
        /// Sections an account variant adds after the common ones.
        /// </summary>
        protected virtual Task<IEnumerable<IMenuSectionPO>> PrepareAccountMenuSectionsPO() =>
            Task.FromResult(Enumerable.Empty<IMenuSectionPO>());

        /// <summary>
        /// shouldUseToggleState selects the storage form. getDefaultValueAsync, when given,
        /// replaces defaultValue. A handler suppresses saving unless shouldSaveWithHandler is true.
        /// </summary>
        protected async Task<IMenuSwitchItemPO> CreateDefaultSwitchItem(
            string key,
            bool defaultValue,
            string text,
            bool shouldUseToggleState,
            string description = null,
            Func<Task<bool>> getDefaultValueAsync = null,
            Action<bool> onSwitchItemPOValueChanged = null,
            bool shouldSaveWithHandler = false)
        {
            var item = new MenuSwitchItemPO();
            item.Text = item.LocalizationProvider[text];
            if (description != null)
                item.Description = item.LocalizationProvider[description];
            // Example: with nothing stored and defaultValue true, the switch shows on. When
            // getDefaultValueAsync is passed, defaultValue is ignored.
            item.IsOn = await ReadSwitchValueAsync(key, shouldUseToggleState, getDefaultValueAsync ?? (() => Task.FromResult(defaultValue)));
            item.SwitchOnChangedCommand = new MvxAsyncCommand<bool>(async isOn =>
            {
                // IsOn is updated before the handler runs, so the handler and the view both see
                // the new value.
                item.IsOn = isOn;
                onSwitchItemPOValueChanged?.Invoke(isOn);
                // With a handler and shouldSaveWithHandler false, the command returns without
                // saving. With no handler, or with shouldSaveWithHandler true, the value is saved
                // after the handler.
                if (onSwitchItemPOValueChanged != null && !shouldSaveWithHandler)
                    return;
                // The save uses the same form (ToggleState or bool) that ReadSwitchValueAsync
                // reads for this key, so the stored value reads back the same way.
                if (shouldUseToggleState)
                    await _clientPreferencesRepository.Save(key, isOn ? ToggleState.On : ToggleState.Off);
                else
                    await _clientPreferencesRepository.Save(key, isOn);
            });
            return item;
        }

        private async Task<bool> ReadSwitchValueAsync(string key, bool shouldUseToggleState, Func<Task<bool>> getDefaultValueAsync)
        {
            if (shouldUseToggleState)
            {
                var toggleState = await _clientPreferencesRepository.Get<ToggleState>(key);
                // The default is computed only when nothing is stored under the key.
                return toggleState == null ? await getDefaultValueAsync() : toggleState.Value == ToggleState.On;
            }

            var preference = await _clientPreferencesRepository.Get<bool>(key);
            return preference == null ? await getDefaultValueAsync() : preference.Value;
        }

        /// <summary>
        /// A multi-line switch stores a plain bool and has no handler, so every change is saved.
        /// </summary>
        protected Task<IMenuSwitchItemPO> CreateMultiLineSwitchItem(string key, bool defaultValue, string text, string description) =>
            CreateDefaultSwitchItem(key, defaultValue, text, shouldUseToggleState: false, description: description);

        /// <summary>
        /// A row that shows whether a feature of the configuration is on, with the text that explains it.
        /// </summary>
        protected IMenuItemPOBase CreateMultiLineDialogItem(bool isEnabled, string text, string description)
        {
            // The state is shown only; the row gets no command.
            var item = CreateMenuInfoItem(text, description);
            item.IsOn = isEnabled;
            return item;
        }

        /// <summary>
        /// A row that shows whether a feature of the configuration is on.
        /// </summary>
        protected IMenuItemPOBase CreateMultiSwitchItem(bool isEnabled, string text)
        {
            var item = CreateMenuInfoItem(text);
            item.IsOn = isEnabled;
            return item;
        }

        protected MenuInfoItemPO CreateMenuInfoItem(
            string text,
            string description = null,
            bool canBeSelectedAndInteractive = false,
            bool showDivisionTop = false,
            bool showDivisionBottom = false,
            bool isDisclosureIndicatorVisible = false)
        {
            // The four flags are passed positionally to the MenuInfoItemPO constructor in this
            // order.
            var item = new MenuInfoItemPO(canBeSelectedAndInteractive, showDivisionTop, showDivisionBottom, isDisclosureIndicatorVisible);
            item.Text = item.LocalizationProvider[text];
            if (description != null)
                item.Description = item.LocalizationProvider[description];
            return item;
        }

        /// <summary>
        /// A link row that can always be followed, in the execution context of this builder.
        /// </summary>
        protected IMenuItemPOBase CreateAlwaysActionLink(string text, IExecutionContext executionContext)
        {
            // The command runs UnhideAll on the thread pool when text is the
            // show-watchlist-tooltips key, and HideAll for any other text. The text is also kept
            // as the Tag.
            var item = new MenuItemPO { Tag = text, ActionCommand = new MvxAsyncCommand(() => Task.Run(text == SettingsMenuResourceNames.SETTINGS_ACTION_SHOW_WATCHLIST_TOOLTIPS ? _spotlightInteractor.UnhideAll : _spotlightInteractor.HideAll)) };
            item.Text = item.LocalizationProvider[text];
            return item;
        }

        /// <summary>
        /// The row is built synchronously and wrapped in a Task to fit the async row helpers.
        /// </summary>
        protected Task<IMenuItemPOBase> CreateChangePasswordItem() =>
            Task.FromResult(NavigationRow(SettingsMenuResourceNames.SETTINGS_MENU_ITEM_TEXT_CHANGE_PASSWORD, CommandChangePassword));

        /// <summary>
        /// An info row with no command attached.
        /// </summary>
        protected Task<IMenuItemPOBase> CreateResetPinItem() =>
            Task.FromResult<IMenuItemPOBase>(CreateMenuInfoItem(SettingsMenuResourceNames.SETTINGS_MENU_ITEM_TEXT_RESET_PIN));

        private Task<IMenuItemPOBase> CreatePopularAmountsManagementItem() =>
            Task.FromResult<IMenuItemPOBase>(CreateMenuInfoItem(SettingsMenuResourceNames.SETTINGS_MENU_ITEM_TEXT_POPULAR_AMOUNTS));

        /// <summary>
        /// These switches all store a plain bool with no handler. Only pro TradingView and
        /// VoiceOver enhancements default to off; the rest default to on.
        /// </summary>
        private Task<IMenuSwitchItemPO> CreateNewsSwitchItem() =>
            CreateDefaultSwitchItem(PreferenceKeys.ShowNews, true, SettingsMenuResourceNames.SETTINGS_SWITCH_NEWS_MENU_ITEM_TEXT, false);

        private Task<IMenuSwitchItemPO> CreateHaveProTradingViewSwitchItem() =>
            CreateDefaultSwitchItem(PreferenceKeys.HaveProTradingView, false, SettingsMenuResourceNames.SETTINGS_SWITCH_PRO_TRADING_VIEW_MENU_ITEM_TEXT, false);

        private Task<IMenuSwitchItemPO> CreateShowWatchlistUpdatedSwitchItem() =>
            CreateDefaultSwitchItem(PreferenceKeys.ShowWatchlistUpdated, true, SettingsMenuResourceNames.SETTINGS_SWITCH_SHOW_WATCHLIST_UPDATED, false);

        private Task<IMenuSwitchItemPO> CreateShowWatchlistCrudSwitchItem() =>
            CreateDefaultSwitchItem(PreferenceKeys.ShowWatchlistCrud, true, SettingsMenuResourceNames.SETTINGS_SWITCH_SHOW_WATCHLIST_CRUD, false);

        private Task<IMenuSwitchItemPO> CreateShowWatchlistDeleteSwitchItem() =>
            CreateDefaultSwitchItem(PreferenceKeys.ShowWatchlistDelete, true, SettingsMenuResourceNames.SETTINGS_SWITCH_SHOW_WATCHLIST_DELETE, false);

        private Task<IMenuSwitchItemPO> CreateShowWatchlistSuggestionsSwitchItem() =>
            CreateDefaultSwitchItem(PreferenceKeys.ShowWatchlistSuggestions, true, SettingsMenuResourceNames.SETTINGS_SWITCH_SHOW_WATCHLIST_SUGGESTIONS, false);

        private Task<IMenuSwitchItemPO> CreateUseVoiceOverEnhancementsSwitchItem() =>
            CreateDefaultSwitchItem(PreferenceKeys.UseVoiceOverEnhancements, false, SettingsMenuResourceNames.SETTINGS_SWITCH_USE_VOICE_OVER_ENHANCEMENTS, false);

        private Task<IMenuSwitchItemPO> CreateShowFind24StatisticsSwitchItem() =>
            CreateDefaultSwitchItem(PreferenceKeys.ShowFind24Statistics, true, SettingsMenuResourceNames.SETTINGS_SWITCH_SHOW_FIND24_STATISTICS, false);

        private Task<IMenuSwitchItemPO> CreateShowPerformanceDataSwitchItem() =>
            CreateDefaultSwitchItem(PreferenceKeys.ShowPerformanceData, true, SettingsMenuResourceNames.SETTINGS_SWITCH_SHOW_PERFORMANCE_DATA, false);

        /// <summary>
        /// This is async void, so it matches an Action&lt;bool&gt; such as the switch handler
        /// parameter. Its caller does not wait for it to finish.
        /// </summary>
        private async void TryToggleBiometricAuthItem(bool isOn) => await CommandSetBiometricAuthMethod(isOn);

        private async void TryTogglePasswordAuthItem(bool isOn) => await CommandSetBiometricAuthenticationPasswordAuthMethod(isOn);

        /// <summary>
        /// The row that opens the notification settings.
        /// </summary>
        private IMenuSectionPO PrepareNotificationsMenuSectionPO() =>
            new MenuSectionPO(new CiObservableCollection<IMenuItemPOBase>
                {
                    NavigationRow(Notifications.PrepareNotificationsSettingsSectionCommandBuilder.NotificationsSectionTitle,
                        () => NavigationService.Navigate<NotificationSettingsViewModel>())
                },
                Notifications.PrepareNotificationsSettingsSectionCommandBuilder.NotificationsSectionTitle);

        /// <summary>
        /// The row that opens the updates intervals.
        /// </summary>
        private IMenuSectionPO PrepareUpdatesIntervalsMenuSectionPO() =>
            new MenuSectionPO(new CiObservableCollection<IMenuItemPOBase>
                {
                    NavigationRow(UpdatesIntervals.PrepareUpdatesIntervalsCommandBuilder.UpdatesIntervalsSectionTitle,
                        () => NavigationService.Navigate<UpdatesIntervalsViewModel>())
                },
                UpdatesIntervals.PrepareUpdatesIntervalsCommandBuilder.UpdatesIntervalsSectionTitle);

        /// <summary>
        /// The row's text key is also set as its Tag, so the row can be found by that key.
        /// </summary>
        private static IMenuItemPOBase NavigationRow(string text, Func<Task> open)
        {
            var item = new MenuItemPO { ActionCommand = new MvxAsyncCommand(open), Tag = text };
            item.Text = item.LocalizationProvider[text];
            return item;
        }
    }
}
