/*
 * A guarded action that receives a device-information service in its constructor and keeps it in a
 * read-only field, which is set once when the action is built.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Services.Device.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Settings
{
    public partial class HandleDeviceNotificationPreferenceAction : GuardedAction
    {
        private readonly IDeviceInfoService _deviceInfoService;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public HandleDeviceNotificationPreferenceAction(IDeviceInfoService deviceInfoService) =>
            _deviceInfoService = deviceInfoService;
    }
}
