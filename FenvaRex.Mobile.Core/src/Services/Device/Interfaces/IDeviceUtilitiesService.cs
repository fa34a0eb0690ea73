/*
 * Asks asynchronously whether a URL can be opened, so a caller can test it before passing the same
 * URL to OpenUrl.
 */
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.Services.Device.Interfaces
{
    public interface IDeviceUtilitiesService
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<bool> CanOpenUrl(string url);

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task OpenUrl(string url);
    }
}
