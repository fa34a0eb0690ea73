/*
 * Drives the first-time setup flow as awaitable steps: Start opens the flow and Next moves it on.
 */
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.Orchestrators.Interfaces
{
    public interface IFirstTimeSetUpOrchestrator
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task Start();

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task Next();
    }
}
