/*
 * Limits the push notification confirmation to every tenth check made while notifications are off.
 * Each read of CanShowNotificationConfirmation adds one to a per-instance count when the base rule
 * allows it, and the tenth such read returns true and resets the count. Calls to
 * ShouldConfirmAsync count too, since it reads this property.
 */
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Services.Device.Interfaces;
using FenvaRex.Mobile.Core.Strategies.PushNotification.Base;

namespace FenvaRex.Mobile.Core.Strategies.PushNotification
{
    public class TriggerCount10ToWaitForPushNotificationConfirmationStrategy : NotificationConfirmationTriggerStrategyBase
    {
        private const ushort TriggerCountToWaitForPushNotificationConfirmation = 10;

        public TriggerCount10ToWaitForPushNotificationConfirmationStrategy(IDeviceInfoService deviceInfoService,
                                                                           IDialogService dialogService,
                                                                           ISystemService systemService)
            : base(deviceInfoService, dialogService, systemService)
        {
        }

        public override bool CanShowNotificationConfirmation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Counts before comparing. With notifications off, reads 1 to 9 return false, read
                // 10 returns true, and read 11 starts again at 1.
                IncreaseCurrentSessionsCountIfRequired();

                if (_currentSessionsCount < TriggerCountToWaitForPushNotificationConfirmation)
                    return false;

                // The count stays below 10 after this, so the ushort never nears overflow.
                ResetCurrentSessionsCount();
                return true;
            }
        }

        private ushort _currentSessionsCount;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void IncreaseCurrentSessionsCountIfRequired()
        {
            // Uses base so the base rule is read here, not this override, which would recurse.
            if (base.CanShowNotificationConfirmation)
                _currentSessionsCount++;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ResetCurrentSessionsCount()
        {
            _currentSessionsCount = 0;
        }
    }
}
