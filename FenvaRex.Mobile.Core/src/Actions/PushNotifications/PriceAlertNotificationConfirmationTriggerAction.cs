/*
 * Offers the notification confirmation dialog for price alerts and records, per source, that it
 * was shown. ExecuteAsync builds a price-alert strategy for the source and awaits whether to
 * confirm. On Android the dialog is awaited in every case, and the flag is saved only when the
 * first option is chosen. On other platforms the dialog appears only if the strategy asks, and the
 * dialog's callback saves the flag whichever answer comes. PlaceAction feeds the same path with
 * the price-alert source.
 */
using System.Runtime.CompilerServices;
using System.Collections.Generic;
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
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Actions.PushNotifications
{
    [SingleInstanceIoCRegistration]
    public class PriceAlertNotificationConfirmationTriggerAction : GuardedAction<NotificationConfirmationSource>
    {
        private readonly INotificationConfirmationTriggerStrategyFactory _notificationConfirmationTriggerStrategyFactory;
        private readonly IClientPreferencesRepository _clientPreferencesRepository;
        private readonly IDeviceInfoService _deviceInfoService;
        /// <summary>
        /// Built once per instance from the price-alert text and reused on every run.
        /// </summary>
        private IDialog _notificationConfirmationDialog = NotificationConfirmationExtensions.NotificationConfirmationDialog(AppResources.EnableNotificationToReceivePriceAlertsInfo);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PriceAlertNotificationConfirmationTriggerAction(INotificationConfirmationTriggerStrategyFactory notificationConfirmationTriggerStrategyFactory,
                                                               IClientPreferencesRepository clientPreferencesRepository,
                                                               IDeviceInfoService deviceInfoService)
        {
            _notificationConfirmationTriggerStrategyFactory = notificationConfirmationTriggerStrategyFactory;
            _clientPreferencesRepository = clientPreferencesRepository;
            _deviceInfoService = deviceInfoService;
        }

        public async override Task ExecuteAsync(NotificationConfirmationSource parameter)
        {
            if (!CanRun())
                return;

            base.Execute();

            // The first argument fixes the strategy kind. The parameter is passed along and is
            // also the key the flag is saved under.
            var notificationConfirmationTriggerStrategy = _notificationConfirmationTriggerStrategyFactory.CreateNotificationConfirmationStrategyOfType(NotificationConfirmationSource.PriceAlertNotification, parameter);

            var shouldConfirm = await notificationConfirmationTriggerStrategy.ShouldConfirmAsync();

            // Android takes this branch whatever shouldConfirm is, so the strategy's answer only
            // decides anything on other platforms.
            if (_deviceInfoService.Platform == Platform.Android)
            {
                var result = await _notificationConfirmationDialog.ShowAsync();

                if (result == DialogOption.First)
                    await _clientPreferencesRepository.SaveNotificationConfirmationDialogHasBeenShownAsync(parameter);
            }
            else if (shouldConfirm)
            {
                // Show is not awaited, so ExecuteAsync can finish before the user answers. The
                // callback ignores isYes and isNo and saves the flag on any answer.
                _notificationConfirmationDialog.Show(async (isYes, isNo) => await _clientPreferencesRepository.SaveNotificationConfirmationDialogHasBeenShownAsync(parameter));
            }
        }

        /// <summary>
        /// Base pipeline entry; it forwards to ExecuteAsync without the cancellation token.
        /// </summary>
        protected override Task Execute(NotificationConfirmationSource parameter, CancellationToken cancellationToken = default) =>
            ExecuteAsync(parameter);

        /// <summary>
        /// After a price alert is saved for the user: offers the notification confirmation for
        /// price alerts.
        /// </summary>
        public Task PlaceAction(string userName, IDictionary<string, object> payload) =>
            ExecuteAsync(NotificationConfirmationSource.PriceAlertNotification);
    }
}
