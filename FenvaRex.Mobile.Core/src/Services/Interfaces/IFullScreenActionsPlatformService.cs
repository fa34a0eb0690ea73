/*
 * Platform side of full-screen actions: Show takes the data object to display and Hide takes
 * nothing, and both are awaitable.
 */
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Models.Common.Interfaces;

namespace FenvaRex.Mobile.Core.Services.Interfaces
{
    public interface IFullScreenActionsPlatformService
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task Show(IFullscreenActionDataPO data);

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task Hide();
    }
}
