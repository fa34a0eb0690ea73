using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.Models.PushNotifications;

namespace FenvaRex.Mobile.Core.Actions.PushNotifications.Handlers.BackgroundHandlers.Interfaces
{
    /// <summary>
    /// What callers of NotificationFromBackgroundAction use of it.
    /// </summary>
    public interface INotificationFromBackgroundAction : IGuardedAction<PushPayload>
    {
    }
}
