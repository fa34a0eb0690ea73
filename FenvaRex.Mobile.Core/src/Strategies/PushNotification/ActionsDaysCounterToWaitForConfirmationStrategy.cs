/*
 * Decides how often the notification confirmation dialog is offered, keeping its counters in
 * IPushNotificationsStorage between calls. While the stored choice is not disabled, the dialog is
 * offered whenever the base checks allow it. After the user picks DialogOption.Second, each call
 * adds one to an action counter and the dialog returns on counts 10 and 20. Once the count passes
 * 20, a start date is recorded, and from then on the dialog is offered only after at least 90 days
 * have passed since that date.
 */
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Services.Device.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Strategies.PushNotification.Base;
using SOLRIRO.FenvaRex.Common.Providers;
using SOLRIRO.Shared.Abstractions.Storage;
using ISystemService = FenvaRex.Mobile.Core.Services.Interfaces.ISystemService;

namespace FenvaRex.Mobile.Core.Strategies.PushNotification
{
    public class ActionsDaysCounterToWaitForConfirmationStrategy : NotificationConfirmationTriggerStrategyBase
    {
        private readonly IPushNotificationsStorage _storage;
        private const ushort CountWhenSwitchToDailyCounter = 20;
        private const ushort SessionsCountToWaitForConfirmation = 10;
        private const ushort DaysCountToWaitForConfirmation = 90;

        public ActionsDaysCounterToWaitForConfirmationStrategy(
            IPushNotificationsStorage storage,
            IDeviceInfoService deviceInfoService,
            IDialogService dialogService,
            ISystemService systemService) : base(deviceInfoService, dialogService, systemService)
        {
            _storage = storage;
        }

        public override bool CanShowNotificationConfirmation
            => base.CanShowNotificationConfirmation
               && (!_storage.ConfirmationUserChoiceSetAsDisabled
                   || CheckSessionsCounter()
                   || CheckDaysCounter());

        /// <summary>
        /// Reached through ShowNotificationConfirmation, this is true at counts 10 and 20; at 21
        /// the switch date is set, and the check stays false until the counters are reset.
        /// </summary>
        private bool CheckSessionsCounter()
            => _storage.CurrentActionsCountBeforeConfirmationTrigger > 0
               && _storage.CurrentActionsCountBeforeConfirmationTrigger % SessionsCountToWaitForConfirmation == 0
               && !_storage.ConfirmationSwitchedToDaysCounterDate.HasValue;

        /// <summary>
        /// Counts whole days from the stored switch date to today: a date 89 days back gives false
        /// and one 90 days back gives true.
        /// </summary>
        private bool CheckDaysCounter() =>
            _storage.ConfirmationSwitchedToDaysCounterDate.HasValue
            && (DateTimeProvider.Today - _storage.ConfirmationSwitchedToDaysCounterDate.Value).Days >=
            DaysCountToWaitForConfirmation;

        public override async Task<DialogOption> ShowNotificationConfirmation(IDialog dialog)
        {
            // When the base checks fail, the counters are cleared, so counting starts again from
            // zero the next time the base allows the dialog.
            if (!base.CanShowNotificationConfirmation)
            {
                ResetCounters();
                return DialogOption.Canceled;
            }

            // The count is raised and the switch to days applied before
            // CanShowNotificationConfirmation is read, so the tenth call itself already sees count
            // 10.
            IncreaseCurrentSessionsCountIfRequired();
            SwitchToDailyCounterIfRequired();

            if (!CanShowNotificationConfirmation)
                return DialogOption.Canceled;

            var choice = await base.ShowNotificationConfirmation(dialog);
            switch (choice)
            {
                case DialogOption.First:
                    _storage.ConfirmationUserChoiceSetAsDisabled = false;
                    break;

                case DialogOption.Second:
                    _storage.ConfirmationUserChoiceSetAsDisabled = true;
                    break;
            }

            // After an offer made on the days counter, the date moves to today, so the next offer
            // waits another 90 days.
            UpdateDaysCounterDateIfRequired();

            if (choice == DialogOption.First && !base.CanShowNotificationConfirmation)
                ResetCounters();

            return choice;
        }

        private void IncreaseCurrentSessionsCountIfRequired()
        {
            if (_storage.ConfirmationUserChoiceSetAsDisabled)
                _storage.CurrentActionsCountBeforeConfirmationTrigger += 1;
        }

        private void SwitchToDailyCounterIfRequired()
        {
            if (_storage.ConfirmationUserChoiceSetAsDisabled
                && _storage.CurrentActionsCountBeforeConfirmationTrigger > CountWhenSwitchToDailyCounter
                && !_storage.ConfirmationSwitchedToDaysCounterDate.HasValue)
            {
                _storage.ConfirmationSwitchedToDaysCounterDate = DateTimeProvider.Today;
            }
        }

        private void UpdateDaysCounterDateIfRequired()
        {
            if (CheckDaysCounter())
                _storage.ConfirmationSwitchedToDaysCounterDate = DateTimeProvider.Today;
        }

        private void ResetCounters()
        {
            _storage.CurrentActionsCountBeforeConfirmationTrigger = 0;
            _storage.ConfirmationSwitchedToDaysCounterDate = null;
        }
    }
}
