using FenvaRex.Mobile.Core.Actions.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Login.Interfaces
{
    /// <summary>
    /// Sets up the user's notification preferences after login.
    /// </summary>
    public interface ISetUpUserNotificationPreferencesAction : IGuardedAction
    {
        /// <summary>
        /// Stores the default of each notification preference the client has not set.
        /// </summary>
        System.Threading.Tasks.Task Execute();
    }
}
