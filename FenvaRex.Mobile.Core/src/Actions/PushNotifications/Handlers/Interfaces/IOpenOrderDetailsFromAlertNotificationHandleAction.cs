using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.Models.PushNotifications;

namespace FenvaRex.Mobile.Core.Actions.PushNotifications.Handlers.Interfaces
{
    /// <summary>
    /// What callers of OpenOrderDetailsFromAlertNotificationHandleAction use of it.
    /// </summary>
    public interface IOpenOrderDetailsFromAlertNotificationHandleAction : IGuardedAction<PushPayload>
    {
    }
}
