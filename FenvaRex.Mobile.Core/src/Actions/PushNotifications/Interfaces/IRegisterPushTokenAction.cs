using FenvaRex.Mobile.Core.Actions.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.PushNotifications.Interfaces
{
    /// <summary>
    /// Registers the device's push token for the user.
    /// </summary>
    public interface IRegisterPushTokenAction : IGuardedAction
    {
    }
}
