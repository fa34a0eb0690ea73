/*
 * Describes this machine to the Core as a device, passing the user-GUID storage on to the base
 * service.
 */
using FenvaRex.Mobile.Core.Services.Base;
using FenvaRex.Mobile.Core.Services.Device;
using SOLRIRO.Shared.Abstractions.Storage;

namespace FenvaRex.Host
{
    /// <summary>
    /// This machine as the device.
    /// </summary>
    public class HostDeviceInfoService : DeviceInfoService
    {
        public HostDeviceInfoService(IUserGuidStorage userGuidStorage) : base(userGuidStorage)
        {
        }

        public override DeviceType Type => DeviceType.Phone;

        public override string PlatformIdiom => "Console";

        /// <summary>
        /// Only the numeric version is reported, such as 10.0.19045.0, without the platform name.
        /// </summary>
        public override string OSVersionNumber => System.Environment.OSVersion.Version.ToString();
    }
}
