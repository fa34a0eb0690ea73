using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.Models.PushNotifications;

namespace FenvaRex.Mobile.Core.Actions.PushNotifications.Handlers.ForegroundHandlers.Interfaces
{
    /// <summary>
    /// Handles a notification of this kind that arrives while the app is in the foreground; tells
    /// whether it was handled.
    /// </summary>
    public interface IOrderAlertNotificationFromForegroundAction : IGuardedResultAction<PushPayload, bool>
    {
    }
}
