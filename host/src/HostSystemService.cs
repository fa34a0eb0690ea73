// Stand-in for the device's system settings (the phone's settings app and its notification page).
using System.Threading.Tasks;

namespace FenvaRex.Host
{
    /// <summary>
    /// Stands in for the device's system settings screens (the Android/iOS heads' SystemService): a console has none to
    /// open, so each call reports that it could not. The device's notification permission is the stored setting
    /// PushNotificationsEnabled, which a test can set.
    /// </summary>
    public class HostSystemService : FenvaRex.Mobile.Core.Services.Interfaces.ISystemService, SOLRIRO.Shared.Abstractions.Services.ISystemService
    {
        public Task<bool> OpenSystemSettings() => Task.FromResult(false);

        public Task<bool> OpenNotificationSettings() => Task.FromResult(false);

        public bool IsNotificationEnabled() => FenvaRex.Mobile.Core.Storage.Settings.PushNotificationsEnabled;

        public void GoToAppSystemNotificationSettings() => _ = OpenNotificationSettings();
    }
}
