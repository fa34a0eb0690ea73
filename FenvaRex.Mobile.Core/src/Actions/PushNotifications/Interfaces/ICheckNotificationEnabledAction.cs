using FenvaRex.Mobile.Core.Actions.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.PushNotifications.Interfaces
{
    /// <summary>
    /// What callers of CheckNotificationEnabledAction use of it.
    /// </summary>
    public interface ICheckNotificationEnabledAction : IGuardedAction
    {
    }
}
