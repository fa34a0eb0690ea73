/*
 * Provides IDeviceRegionService as a single-instance registration. It holds the injected
 * IDeviceInfoService and exposes a read-only Region string.
 */
using SOLRIRO.FenvaRex.Common;
using FenvaRex.Mobile.Core.Services.Device.Interfaces;
using Foundation;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.iOS.Services.Device
{
    [SingleInstanceIoCRegistration(false)]
    public class iOSDeviceRegionService : IDeviceRegionService
    {
        private readonly IDeviceInfoService _deviceInfoService;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public iOSDeviceRegionService(IDeviceInfoService deviceInfoService)
        {
            _deviceInfoService = deviceInfoService;
        }

        public string Region { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }
}
