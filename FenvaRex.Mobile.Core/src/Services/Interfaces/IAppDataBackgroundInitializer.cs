/*
 * InitializeServices is void and takes an optional cancellation token, so callers cannot await it;
 * ReloadServicesOnLinkedAccountSwitch returns a Task and takes no token.
 */
using System.Runtime.CompilerServices;
using System.Threading;

namespace FenvaRex.Mobile.Core.Services.Interfaces
{
    public interface IAppDataBackgroundInitializer
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        void InitializeServices(CancellationToken cancellationToken = default);

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task ReloadServicesOnLinkedAccountSwitch();
    }
}
