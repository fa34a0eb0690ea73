/*
 * Exposes the platform idiom as a string and fetches the device id asynchronously, so callers must
 * await that id.
 */
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace FenvaRex.Domain.Services.Interfaces
{
    public interface IDeviceIdService
    {
        string PlatformIdiom{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<string> GetDeviceId();
    }
}
