/*
 * Decides whether turning on notifications from the settings toggle should go ahead, and returns
 * that as a bool. ExecuteAsync builds a settings-toggle strategy for the given source and awaits
 * its answer. On Android it then shows a dialog with the device-settings text and returns whether
 * the first option was picked, whatever the strategy said. On other platforms it returns the
 * strategy's answer.
 */
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Enums.Platforms;
using FenvaRex.Mobile.Core.Enums.PushNotifications;
using FenvaRex.Mobile.Core.Factories.Strategies.Interfaces;
using FenvaRex.Mobile.Core.Localization;
using FenvaRex.Mobile.Core.Services.Device.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.PushNotifications
{
    public class NotificationConfirmationTriggerInSettingsAction : GuardedResultAction<NotificationConfirmationSource, bool>
    {
        private readonly INotificationConfirmationTriggerStrategyFactory _notificationConfirmationTriggerStrategyFactory;
        private readonly IDeviceInfoService _deviceInfoService;
        /// <summary>
        /// Built when the instance is created and reused by every call.
        /// </summary>
        private IDialog _notificationConfirmationDialog = NotificationConfirmationExtensions.NotificationConfirmationDialog(AppResources.EnableNotificationInDeviceSettings);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public NotificationConfirmationTriggerInSettingsAction(INotificationConfirmationTriggerStrategyFactory notificationConfirmationTriggerStrategyFactory,
                                                               IDeviceInfoService deviceInfoService)
        {
            _notificationConfirmationTriggerStrategyFactory = notificationConfirmationTriggerStrategyFactory;
            _deviceInfoService = deviceInfoService;
        }

        /// <summary>
        /// There is no setter and no assignment in this class, so it reads false.
        /// </summary>
        protected override bool ShouldRunOnBackgroundThread { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public async override Task<bool> ExecuteAsync(NotificationConfirmationSource parameter)
        {
            // A failed guard returns false, the same value a declined confirmation gives.
            if (!CanRun())
                return false;

            base.Execute();

            var notificationConfirmationTriggerStrategy = _notificationConfirmationTriggerStrategyFactory.CreateNotificationConfirmationStrategyOfType(NotificationConfirmationSource.SettingsToggle, parameter);

            var shouldConfirm = await notificationConfirmationTriggerStrategy.ShouldConfirmAsync();

            if (_deviceInfoService.Platform == Platform.Android)
            {
                var result = await _notificationConfirmationDialog.ShowAsync();

                // Only DialogOption.First counts as consent; any other option returns false.
                return result == DialogOption.First;
            }

            return shouldConfirm;
        }

        /// <summary>
        /// Base pipeline entry; it forwards to ExecuteAsync without the cancellation token.
        /// </summary>
        protected override Task<bool> Execute(NotificationConfirmationSource parameter, CancellationToken cancellationToken = default) =>
            ExecuteAsync(parameter);
    }
}
