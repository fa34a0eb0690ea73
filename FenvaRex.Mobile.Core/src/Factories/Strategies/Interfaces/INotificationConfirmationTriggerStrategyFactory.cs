using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Enums.PushNotifications;
using FenvaRex.Mobile.Core.Strategies.PushNotification.Interfaces;

namespace FenvaRex.Mobile.Core.Factories.Strategies.Interfaces
{
    /// <summary>
    /// Picks the confirmation trigger strategy that matches where a notification confirmation came
    /// from.
    /// </summary>
    public interface INotificationConfirmationTriggerStrategyFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        INotificationConfirmationTriggerStrategy Create(NotificationConfirmationSource notificationConfirmationSource);

        /// <summary>
        /// The strategy for the given kind of notification, asked from the given source.
        /// </summary>
        INotificationConfirmationTriggerStrategy CreateNotificationConfirmationStrategyOfType(NotificationConfirmationSource notificationType, NotificationConfirmationSource source);
    }
}
