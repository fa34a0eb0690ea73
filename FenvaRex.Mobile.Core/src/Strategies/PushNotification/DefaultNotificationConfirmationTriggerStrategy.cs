/*
 * Passes device info, dialog and system services unchanged to
 * NotificationConfirmationTriggerStrategyBase and adds no members, so every decision on triggering
 * a notification confirmation is the base's.
 */
using FenvaRex.Mobile.Core.Services.Device.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Strategies.PushNotification.Base;

namespace FenvaRex.Mobile.Core.Strategies.PushNotification
{
    /// <summary>
    /// The confirmation strategy with no rule of its own: the base's.
    /// </summary>
    public class DefaultNotificationConfirmationTriggerStrategy : NotificationConfirmationTriggerStrategyBase
    {
        /// <summary>
        /// Each service goes to the base exactly as received.
        /// </summary>
        public DefaultNotificationConfirmationTriggerStrategy(IDeviceInfoService deviceInfoService,
                                                              IDialogService dialogService,
                                                              ISystemService systemService)
            : base(deviceInfoService, dialogService, systemService)
        {
        }
    }
}
