/*
 * Logs out asynchronously; the minimum screen time delay flag defaults to true.
 */
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.Services.Interfaces
{
    public interface ILogoutService
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task Logout(bool useMinimumScreenTimeDelay = true);
    }
}
