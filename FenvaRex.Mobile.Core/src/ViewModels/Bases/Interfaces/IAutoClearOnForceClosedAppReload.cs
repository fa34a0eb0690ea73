namespace FenvaRex.Mobile.Core.ViewModels.Bases.Interfaces
{
    /// <summary>
    /// A view model that lets go of what it holds when the app reloads in place.
    /// </summary>
    public interface IAutoClearOnForceClosedAppReload
    {
        void AutoClearOnForceClosedAppReload();
    }
}
