/*
 * Picks which push-notification confirmation strategy applies to a confirmation source. The three
 * strategies are injected as concrete classes and held as the common interface. Create hands back
 * one of those same instances, so every caller that lands on a given branch shares one strategy
 * object and its state. The configuration flag is read on each call rather than stored.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Factories.Strategies.Interfaces;
using FenvaRex.Mobile.Core.Strategies.PushNotification;
using FenvaRex.Mobile.Core.Strategies.PushNotification.Interfaces;
using SOLRIRO.FenvaRex.Common;
using FenvaRex.Mobile.Core.Enums.PushNotifications;
using FenvaRex.Mobile.Core.Services.Interfaces;

namespace FenvaRex.Mobile.Core.Factories.Strategies
{
    /// <summary>
    /// Registered as a single instance in the container, with no override allowed in a test
    /// environment.
    /// </summary>
    [SingleInstanceIoCRegistrationAttribute(IsOverridableInTestEnv: false)]
    public class NotificationConfirmationTriggerStrategyFactory : INotificationConfirmationTriggerStrategyFactory
    {
        /// <summary>
        /// Returned for SettingsToggle regardless of what the configuration says.
        /// </summary>
        private readonly INotificationConfirmationTriggerStrategy _defaultNotificationConfirmationTriggerStrategy;
        private readonly INotificationConfirmationTriggerStrategy _triggerCount10ToWaitForPushNotificationConfirmationStrategy;
        private readonly INotificationConfirmationTriggerStrategy _actionsDaysCounterToWaitForConfirmationStrategy;
        /// <summary>
        /// Read inside Create on every call, so a change in IsPushSoftAskEnabled shows up in the
        /// next choice.
        /// </summary>
        private readonly IConfigService _configService;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public NotificationConfirmationTriggerStrategyFactory(
            ActionsDaysCounterToWaitForConfirmationStrategy actionsDaysCounterToWaitForConfirmationStrategy, IConfigService configService,
            DefaultNotificationConfirmationTriggerStrategy defaultNotificationConfirmationTriggerStrategy,
            TriggerCount10ToWaitForPushNotificationConfirmationStrategy
                triggerCount10ToWaitForPushNotificationConfirmationStrategy)
        {
            _defaultNotificationConfirmationTriggerStrategy = defaultNotificationConfirmationTriggerStrategy;
            _triggerCount10ToWaitForPushNotificationConfirmationStrategy =
                triggerCount10ToWaitForPushNotificationConfirmationStrategy;
            _actionsDaysCounterToWaitForConfirmationStrategy = actionsDaysCounterToWaitForConfirmationStrategy;
            _configService = configService;
        }

        /// <summary>
        /// A switch the user turns in the settings takes the default strategy; a notification the
        /// app offers after a price alert or a trade waits for its trigger count, or, where the
        /// configuration enables the push soft ask, re-asks by the count of actions and then of days.
        /// </summary>
        public INotificationConfirmationTriggerStrategy Create(NotificationConfirmationSource notificationConfirmationSource) =>
            notificationConfirmationSource == NotificationConfirmationSource.SettingsToggle
                ? _defaultNotificationConfirmationTriggerStrategy
                : _configService.IsPushSoftAskEnabled
                    ? _actionsDaysCounterToWaitForConfirmationStrategy
                    : _triggerCount10ToWaitForPushNotificationConfirmationStrategy;

        /// <summary>
        /// Chooses exactly as Create does for notificationType. For example, any source other than
        /// SettingsToggle, with the soft ask off in configuration, yields the trigger-count
        /// strategy.
        /// </summary>
        public INotificationConfirmationTriggerStrategy CreateNotificationConfirmationStrategyOfType(NotificationConfirmationSource notificationType,
            NotificationConfirmationSource source) => Create(notificationType);
    }
}
