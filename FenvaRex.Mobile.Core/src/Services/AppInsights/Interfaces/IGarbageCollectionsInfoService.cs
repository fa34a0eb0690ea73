/*
 * Observes garbage collections between StartObserve and EndObserve, which are both awaitable;
 * IsDataCollecting is read-only, while ShouldWriteToConsole can be switched by callers.
 */
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.Services.AppInsights.Interfaces
{
    public interface IGarbageCollectionsInfoService
    {
        bool IsDataCollecting { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        bool ShouldWriteToConsole { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task StartObserve();

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task EndObserve();
    }
}
