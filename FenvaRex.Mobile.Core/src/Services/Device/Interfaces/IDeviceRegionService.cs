/*
 * Exposes the device region as a single read-only string.
 */
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Services.Device.Interfaces
{
    public interface IDeviceRegionService
    {
        string Region { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }
}
