using FenvaRex.Mobile.Core.Enums;

namespace FenvaRex.Mobile.Core.Services.Interfaces
{
    /// <summary>
    /// Tells whether the app is in the foreground, once the app has been initialized.
    /// </summary>
    public interface IApplicationStateWatcher
    {
        ApplicationState State { get; }

        bool IsAppInitialized { set; }
    }
}
