/*
 * Offers the notification confirmation dialog for trade and order notifications and records, per
 * source, that it was shown. ExecuteAsync builds a trades-and-orders strategy for the source, and
 * on every platform the dialog appears only when that strategy asks for it. On other platforms
 * Show returns at once, and its callback saves the flag whatever the answer.
 */
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Repositories.Interfaces;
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
    public class TradeAndOrderNotificationConfirmationTriggerAction : GuardedAction<NotificationConfirmationSource>
    {
        private readonly INotificationConfirmationTriggerStrategyFactory _notificationConfirmationTriggerStrategyFactory;
        private readonly IClientPreferencesRepository _clientPreferencesRepository;
        private readonly IDeviceInfoService _deviceInfoService;
        /// <summary>
        /// Built once per instance from the order-info text and reused on every run.
        /// </summary>
        private IDialog _notificationConfirmationDialog = NotificationConfirmationExtensions.NotificationConfirmationDialog(AppResources.EnableNotificationToReceiveOrderInfo);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TradeAndOrderNotificationConfirmationTriggerAction(INotificationConfirmationTriggerStrategyFactory notificationConfirmationTriggerStrategyFactory,
                                                                  IClientPreferencesRepository clientPreferencesRepository,
                                                                  IDeviceInfoService deviceInfoService)
        {
            _notificationConfirmationTriggerStrategyFactory = notificationConfirmationTriggerStrategyFactory;
            _clientPreferencesRepository = clientPreferencesRepository;
            _deviceInfoService = deviceInfoService;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public async override Task ExecuteAsync(NotificationConfirmationSource parameter)
        {
            if (!CanRun())
                return;

            base.Execute();

            // The first argument fixes the strategy kind. The parameter is passed along and is
            // also the key the flag is saved under.
            var notificationConfirmationTriggerStrategy = _notificationConfirmationTriggerStrategyFactory.CreateNotificationConfirmationStrategyOfType(NotificationConfirmationSource.TradesAndOrdersNotification, parameter);

            var shouldConfirm = await notificationConfirmationTriggerStrategy.ShouldConfirmAsync();

            // On Android phones the dialog is awaited when the strategy asks for it, and the flag
            // is saved only on Yes.
            if (shouldConfirm && _deviceInfoService.Platform == Platform.Android)
            {
                var result = await _notificationConfirmationDialog.ShowAsync();

                // Any option other than DialogOption.First leaves the flag unsaved.
                if (result == DialogOption.First) await _clientPreferencesRepository.SaveNotificationConfirmationDialogHasBeenShownAsync(parameter);
            }
            else if (shouldConfirm)
            {
                // Show is not awaited, so ExecuteAsync can finish before the user answers. isYes
                // and isNo are ignored, and the flag is saved on any answer.
                _notificationConfirmationDialog.Show(async (isYes, isNo) => await _clientPreferencesRepository.SaveNotificationConfirmationDialogHasBeenShownAsync(parameter));
            }
        }

        /// <summary>
        /// Base pipeline entry; it forwards to ExecuteAsync without the cancellation token.
        /// </summary>
        protected override Task Execute(NotificationConfirmationSource parameter, CancellationToken cancellationToken = default) =>
            ExecuteAsync(parameter);
    }
}
