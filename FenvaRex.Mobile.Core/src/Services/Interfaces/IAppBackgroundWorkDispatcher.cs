namespace FenvaRex.Mobile.Core.Services.Interfaces
{
    /// <summary>
    /// Does the app's work when it moves between foreground and background.
    /// </summary>
    public interface IAppBackgroundWorkDispatcher
    {
    }
}
