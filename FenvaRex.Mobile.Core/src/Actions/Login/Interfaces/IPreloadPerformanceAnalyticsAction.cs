using FenvaRex.Mobile.Core.Actions.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Login.Interfaces
{
    /// <summary>
    /// Loads the performance analytics the app shows after login.
    /// </summary>
    public interface IPreloadPerformanceAnalyticsAction : IGuardedAction
    {
    }
}
