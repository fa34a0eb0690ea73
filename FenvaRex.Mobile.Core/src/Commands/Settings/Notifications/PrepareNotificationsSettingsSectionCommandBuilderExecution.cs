/*
 * Builds the notifications screen's single section. The user notification preferences setup runs
 * first, then two switch rows are made one after the other from stored ToggleState preferences,
 * and the view model's sections are replaced with one section holding both. Each switch's command
 * may ask for confirmation before it saves through the toggle preference action.
 */
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Extensions;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Preferences.Interfaces;
using FenvaRex.Mobile.Core.Actions.Preferences.Parameters;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Constants.Preferences;
using FenvaRex.Mobile.Core.Enums.PushNotifications;
using FenvaRex.Mobile.Core.PresentationObjects.Menu;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces.Base;
using MvvmCross;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.Commands.Settings.Notifications
{
    /// <summary>
    /// The push-notification switches (price alerts, orders): each shows the client's preference
    /// and saves its change on the server; turning one on while the device's notifications are off
    /// asks for the confirmation first and stays off without it.
    /// </summary>
    public partial class PrepareNotificationsSettingsSectionCommandBuilder
    {
        /// <summary>
        /// Public so the base settings builder can use it as both the text and the section title of
        /// the row that opens this screen.
        /// </summary>
        public const string NotificationsSectionTitle = "SETTINGS_SECTION_SUB_TITLE_NOTIFICATIONS";

        /// <summary>
        /// Used by every switch made in CreateSwitchItem to save its new value under that switch's
        /// key.
        /// </summary>
        private readonly ISavePreferenceAction<ToggleState> _saveTogglePreference;

        protected override async Task ExecuteCommandAction(CancellationToken cancellationToken = default)
        {
            // This is awaited before either preference is read.
            await _setUpUserNotificationPreferencesAction.Execute();

            // The rows are built in order and kept in fields, price alerts first and then orders,
            // which is also their order in the section.
            _pushNotificationItemPriceAlert = await CreateSwitchItem(NotificationPreferences.PriceAlertPushNotifications,
                NotificationConfirmationSource.PriceAlertNotification, cancellationToken);
            _pushNotificationItemOrder = await CreateSwitchItem(NotificationPreferences.OrderPushNotifications,
                NotificationConfirmationSource.TradesAndOrdersNotification, cancellationToken);

            var items = new CiObservableCollection<IMenuItemPOBase> { _pushNotificationItemPriceAlert, _pushNotificationItemOrder };
            // The section list receives exactly one section, whose title comes from the shared
            // constant.
            DataContext.NotificationSettingsSections.ReplaceWith(new IMenuSectionPO[] { new MenuSectionPO(items, NotificationsSectionTitle) });
        }

        private async Task<MenuSwitchItemPO> CreateSwitchItem(string key, NotificationConfirmationSource source, CancellationToken cancellationToken)
        {
            // The repository is resolved from the MvvmCross container on each call; a null result
            // means nothing is stored under the key.
            var preference = await Mvx.IoCProvider.Resolve<IClientPreferencesRepository>().Get<ToggleState>(key, cancellationToken);
            // Only a stored On turns the switch on, so both a missing preference and Off show it
            // off.
            var item = new MenuSwitchItemPO { IsOn = preference?.Value == ToggleState.On };
            // The preference key doubles as the localization key for the row text.
            item.Text = item.LocalizationProvider[key];
            item.SwitchOnChangedCommand = new MvxAsyncCommand<bool>(async isOn =>
            {
                // Because of short-circuiting, the confirmation is asked only when the switch is
                // turned on while device push notifications are disabled; turning it off, or
                // turning it on with notifications enabled, goes straight to the save.
                if (isOn && !_deviceInfoService.PushNotificationsEnabled
                    && !await _notificationConfirmationTriggerInSettingsAction.ExecuteGuarded(NotificationConfirmationSource.SettingsToggle))
                {
                    // A declined confirmation puts the switch back off and skips the save.
                    item.IsOn = false;
                    return;
                }

                // The parameter carries a getter for the row's IsOn, the new bool, and its
                // ToggleState (OnIf gives On for true), all under this key.
                await _saveTogglePreference.ExecuteGuarded(new SetPreferenceParameter<bool, ToggleState>(() => item.IsOn, isOn, ToggleStateExtensions.OnIf(isOn), key));
            });
            return item;
        }
    }
}
