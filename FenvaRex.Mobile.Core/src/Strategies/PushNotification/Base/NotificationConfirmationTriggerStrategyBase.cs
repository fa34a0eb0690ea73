/*
 * Decides whether to ask the user about push notifications: the ask is allowed while the device
 * has them turned off, and the chosen dialog option is returned. ShouldConfirmAsync reads the
 * virtual CanShowNotificationConfirmation, so a subclass override changes its answer too.
 */
using FenvaRex.Mobile.Core.Services.Device.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Strategies.PushNotification.Interfaces;

namespace FenvaRex.Mobile.Core.Strategies.PushNotification.Base
{
    public class NotificationConfirmationTriggerStrategyBase : INotificationConfirmationTriggerStrategy
    {
        private readonly IDeviceInfoService _deviceInfoService;
        private readonly IDialogService _dialogService;
        private readonly ISystemService _systemService;

        /// <summary>
        /// Protected, so only subclasses build it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected NotificationConfirmationTriggerStrategyBase(IDeviceInfoService deviceInfoService,
                                                              IDialogService dialogService,
                                                              ISystemService systemService)
        {
            _deviceInfoService = deviceInfoService;
            _dialogService = dialogService;
            _systemService = systemService;
        }

        /// <summary>
        /// True while the device's push notifications are off.
        /// </summary>
        public virtual bool CanShowNotificationConfirmation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => !_deviceInfoService.PushNotificationsEnabled;
        }

        /// <summary>
        /// Completes at once. Each call reads the virtual property, so any side effects of an
        /// override run on every call.
        /// </summary>
        public Task<bool> ShouldConfirmAsync() => Task.FromResult(CanShowNotificationConfirmation);

        /// <summary>
        /// Shows the confirmation and gives the option the user picked.
        /// </summary>
        public virtual async Task<DialogOption> ShowNotificationConfirmation(IDialog dialog) =>
            (await _dialogService.ShowDialog(dialog)).Option;
    }
}
