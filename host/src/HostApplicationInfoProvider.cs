using FenvaRex.Mobile.Core.Config;
using FenvaRex.Mobile.Core.Services.Device.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;

namespace FenvaRex.Host
{
    /// <summary>
    /// The app and device info of the console head, which runs the shared code as the Android head
    /// (Device.GetPlatform), so it sends the Android app key.
    /// </summary>
    public class HostApplicationInfoProvider : ApplicationInfoProvider
    {
        public HostApplicationInfoProvider(IConfigService configService, IDeviceInfoService deviceInfoService)
            : base(configService, deviceInfoService)
        {
        }

        protected override string ConfigKeyForGettingAppKey => ConfigKeys.Keys.AppKeys.Android;
    }
}
