/*
 * Starts crash reporting asynchronously and exposes a read-only flag telling whether the previous
 * run crashed.
 */
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.Services.Interfaces
{
    public interface ICrashAnalyticsService
    {
        bool HasCrashedLastTime { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task Start();
    }
}
