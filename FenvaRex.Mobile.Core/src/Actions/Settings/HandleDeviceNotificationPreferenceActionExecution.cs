using System.Threading;
using System.Threading.Tasks;
using Anotar.NLog;

namespace FenvaRex.Mobile.Core.Actions.Settings
{
    public partial class HandleDeviceNotificationPreferenceAction
    {
        /// <summary>
        /// Whether the device lets the app show push notifications, as the run found it.
        /// </summary>
        public bool DeviceNotificationsEnabled { get; private set; }

        protected override Task Execute(CancellationToken cancellationToken = default)
        {
            DeviceNotificationsEnabled = _deviceInfoService.PushNotificationsEnabled;
            LogTo.Debug($"Device push notifications enabled: {DeviceNotificationsEnabled}");
            return Task.CompletedTask;
        }
    }
}
