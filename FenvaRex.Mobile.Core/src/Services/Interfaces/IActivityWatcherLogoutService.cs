namespace FenvaRex.Mobile.Core.Services.Interfaces
{
    /// <summary>
    /// Logs the user out when the activity watcher reports the app idle for too long.
    /// </summary>
    public interface IActivityWatcherLogoutService
    {
    }
}
