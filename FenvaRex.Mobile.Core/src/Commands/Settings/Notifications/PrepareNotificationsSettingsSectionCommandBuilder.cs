/*
 * Holds the dependencies for preparing the notification settings section of an
 * INotificationSettingsViewModel. These are a saver for ToggleState preferences, the interesting
 * items repository, the action that sets up user notification preferences, device info and the
 * in-settings notification confirmation action. The constructor only stores them, so nothing runs
 * at construction. Two menu switch items, one for price alert and one for order push
 * notifications, are kept as mutable fields alongside the readonly dependencies.
 */
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Login.Interfaces;
using FenvaRex.Mobile.Core.Actions.Preferences.Interfaces;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.Settings.Notifications.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Menu;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces;
using FenvaRex.Mobile.Core.Services.Device.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Core.Actions.PushNotifications;

namespace FenvaRex.Mobile.Core.Commands.Settings.Notifications
{
    public partial class PrepareNotificationsSettingsSectionCommandBuilder
        : AsyncGuardedDataContextCommandBuilder<INotificationSettingsViewModel>, IPrepareNotificationsSettingsSectionCommandBuilder
    {
        private readonly ISetUpUserNotificationPreferencesAction _setUpUserNotificationPreferencesAction;
        private readonly IInterestingItemsRepository _interestingItemsRepository;
        private readonly IDeviceInfoService _deviceInfoService;
        /// <summary>
        /// Injected as the concrete NotificationConfirmationTriggerInSettingsAction type, not
        /// through an interface like the other dependencies.
        /// </summary>
        private readonly NotificationConfirmationTriggerInSettingsAction _notificationConfirmationTriggerInSettingsAction;
        /// <summary>
        /// Not readonly and not set by the constructor, so it starts null and keeps whatever item
        /// is later assigned for the lifetime of this builder.
        /// </summary>
        private MenuSwitchItemPO _pushNotificationItemPriceAlert;
        private MenuSwitchItemPO _pushNotificationItemOrder;

        /// <summary>
        /// Takes five dependencies and assigns each straight to its field with no null check.
        /// </summary>
        public PrepareNotificationsSettingsSectionCommandBuilder(ISavePreferenceAction<ToggleState> saveTogglePreference,
                                                                 IInterestingItemsRepository interestingItemsRepository,
                                                                 ISetUpUserNotificationPreferencesAction setUpUserNotificationPreferencesAction,
                                                                 IDeviceInfoService deviceInfoService,
                                                                 NotificationConfirmationTriggerInSettingsAction notificationConfirmationTriggerInSettingsAction)
        {
            _saveTogglePreference = saveTogglePreference;
            _interestingItemsRepository = interestingItemsRepository;
            _setUpUserNotificationPreferencesAction = setUpUserNotificationPreferencesAction;
            _deviceInfoService = deviceInfoService;
            _notificationConfirmationTriggerInSettingsAction = notificationConfirmationTriggerInSettingsAction;
        }
    }
}
