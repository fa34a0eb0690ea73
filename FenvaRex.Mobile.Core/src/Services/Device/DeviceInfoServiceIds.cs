/*
 * Identifier properties of the device info service; both ids come from GetDeviceId.
 */
namespace FenvaRex.Mobile.Core.Services.Device
{
    public abstract partial class DeviceInfoService
    {
        /// <summary>
        /// Blocks until GetDeviceId finishes.
        /// </summary>
        public string DeviceUniqueId => GetDeviceId().GetAwaiter().GetResult();

        public string DeviceId => DeviceUniqueId;

        public string DevicePlatform => Platform.ToString();
    }
}
